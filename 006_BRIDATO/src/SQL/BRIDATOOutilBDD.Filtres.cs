/*
 * Parameter objects for backup and restore: each carries a base name and a mode, the backup one
 * adds a target folder and file name, and the restore one adds the source file.
 */
using System;
using System.IO;
using BRIDATO.Util;

namespace BRIDATO.SQL
{
  [CLSCompliant(false)]
  public class BRIDATOOutilsMySqlFiltre
  {
    public string nomBase;
    public BRIDATOEnumMode mode;
  }

  [CLSCompliant(false)]
  public class BRIDATOOutilsMySqlFiltreSauvegarde : BRIDATOOutilsMySqlFiltre
  {
    public DirectoryInfo repertoire;
    public string fichierDestination;
  }

  [CLSCompliant(false)]
  public class BRIDATOOutilsMySqlFiltreRestauration : BRIDATOOutilsMySqlFiltre
  {
    public FileInfo fichier;
  }
}
