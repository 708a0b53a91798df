using System.Runtime.InteropServices;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// P9 : ProxyExcel ouvre Excel par COM dès sa création. Excel n'est pas installé ici (doublure
    /// stubs/Excel) : la création échoue comme COM pour une classe non enregistrée.
    /// </summary>
    [TestClass()]
    public class ProxyExcelTests
    {
        [TestMethod()]
        public void P9_SansExcelLaCreationEchoue()
        {
            var ex = Assert.ThrowsException<COMException>(() => new ProxyExcel());
            Assert.AreEqual(unchecked((int)0x80040154), ex.ErrorCode);
        }
    }
}
