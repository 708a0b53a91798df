/*
 * Pairs a program id with its version string, which defaults to empty.
 */
using System;

namespace BRIDATO.DiaClient.Metier.EspaceClient.Model
{
    public class VersionProgramme
    {
        public long IdProgramme { get; set; }
        public string Version { get; set; } = "";
    }
}
