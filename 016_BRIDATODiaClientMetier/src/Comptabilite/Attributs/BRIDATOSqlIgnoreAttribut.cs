/*
 * Marker attribute for properties only; it carries no data or behaviour.
 */
using System;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Attributs
{
    [AttributeUsage(AttributeTargets.Property)]
    public class BRIDATOSqlIgnoreAttribut : Attribute
    {
    }
}
