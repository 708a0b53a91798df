/*
 * Base entity for the Dia client that holds a Dia connection, builds three business helpers from
 * it on first use, and applies a JSON patch to its own properties by reflection. Patcher walks the
 * JSON properties, finds a matching property, converts the text value by the property's type and
 * leaves it unchanged when conversion fails.
 */
using System;
using BRIDATO.SQL;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.Entite
{
    public class BRIDATOEntiteDia : BRIDATOEntite<BRIDATOEnr>
    {
        /// <summary>
        /// Connection shared with the lazily built helpers; only the constructors that take it set
        /// it.
        /// </summary>
        protected BRIDATOBddDiaClientCnx cnxDia;

        private BRIDATOMetierDossier _metierAdresse;
        private BRIDATOMetierCollab _metierCollab;
        private BRIDATOMetierCabinet _metierCabinet;

        protected BRIDATOMetierDossier MetierAdresse
        {
            get
            {
                // Built once on first access; with no connection the getter returns null and tries
                // again on later calls.
                if (_metierAdresse == null && cnxDia != null) _metierAdresse = new BRIDATOMetierDossier(cnxDia);
                return _metierAdresse;
            }

            private set
            {
            }
        }
        protected BRIDATOMetierCollab MetierCollab
        {
            get
            {
                if (_metierCollab == null && cnxDia != null) _metierCollab = new BRIDATOMetierCollab(cnxDia);
                return _metierCollab;
            }

            private set
            {
            }
        }
        protected BRIDATOMetierCabinet MetierCabinet
        {
            get
            {
                if (_metierCabinet == null && cnxDia != null) _metierCabinet = new BRIDATOMetierCabinet(cnxDia);
                return _metierCabinet;
            }

            private set
            {
            }
        }

        public BRIDATOEntiteDia() : base()
        {
        }
        protected BRIDATOEntiteDia(BRIDATOEnr _enr) : base(_enr)
        {
        }
        protected BRIDATOEntiteDia(BRIDATOBddDiaClientCnx cnxDia)
        {
            this.cnxDia = cnxDia;
        }
        protected BRIDATOEntiteDia(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnr enr) : base(cnxDia, enr)
        {
            this.cnxDia = cnxDia;
        }

        public void Patcher(JObject patchObj)
        {
            Type myType = GetType();
            dynamic jUpdate = JsonConvert.DeserializeObject(patchObj.ToString());

            foreach (JProperty prop in jUpdate)
            {
                // Names match case-insensitively, so a key "nom" updates a property Nom; the first
                // match wins and unmatched keys are skipped.
                PropertyInfo myPropInfo = myType.GetProperties().Where(S => S.Name.ToUpper() == prop.Name.ToUpper()).FirstOrDefault();
                Type type = myPropInfo?.PropertyType;
                if (myPropInfo == null || type == null) continue;

                // Every JSON value is handled as text, then parsed for the target type below.
                string value = prop.Value?.ToString();

                // Only enums, strings, long, int, DateTime and bool, plain or nullable, are
                // patched; properties of other types stay as they are.
                if (type.IsEnum)
                {
                    // Accepts a defined member name or a number mapping to a defined member, e.g.
                    // "2" passes only if some member has value 2.
                    if (Enum.IsDefined(type, value) || (long.TryParse(value, out long enumNum) && Enum.IsDefined(type, Enum.ToObject(type, enumNum))))
                    {
                        object enumValue = Enum.Parse(type, value);
                        if (enumValue != null) myPropInfo.SetValue(this, enumValue);
                    }
                }
                else if (type == typeof(string))
                {
                    myPropInfo.SetValue(this, value);
                }
                else if (type == typeof(long?) || type == typeof(long))
                {
                    // Text that does not parse, such as "12a" or a number out of range, is ignored
                    // without error.
                    if (long.TryParse(value, out long longValue))
                        myPropInfo.SetValue(this, longValue);
                }
                else if (type == typeof(int?) || type == typeof(int))
                {
                    if (int.TryParse(value, out int intValue))
                        myPropInfo.SetValue(this, intValue);
                }
                else if (type == typeof(DateTime?) || type == typeof(DateTime))
                {
                    try
                    {
                        // Parsing follows the current culture; any failure is swallowed and the
                        // property keeps its value.
                        DateTime dateValue = DateTime.Parse(value);
                        myPropInfo.SetValue(this, dateValue);
                    }
                    catch { }
                }
                else if (type == typeof(bool?) || type == typeof(bool))
                {
                    // Only "true" or "false" in any letter case parse, so "1" or "0" leave the
                    // property unchanged.
                    if (bool.TryParse(value, out bool boolValue))
                        myPropInfo.SetValue(this, boolValue);
                }
            }
        }
    }
}
