/*
 * Holds BRIDATOEnr records in an in-memory table and uses reflection on the record type to derive
 * its columns and its primary index. ChargerStructure adds one column for each field that has a
 * column attribute and is not already defined. For each field marked as a foreign key, it also
 * adds one column per primary-key field of the linked record's type. ChargerIndex builds a PRIMARY
 * index from the primary-key fields unless one already exists. Columns read their values through
 * the public property named after the field without its "private_" prefix. Linked columns go
 * through TypeDefinitionBridatoEnrLie and cannot be written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Bridato.UtilsDivers.Kbm.Auto;
using BRIDATO.SQL;
using Bridato.UtilsDivers.Kbm;

namespace CyriNix.Kbm
{
    public class KbmMemTableBridatoEnr<T> : KbmMemTableAuto<T>
        where T : BRIDATOEnr, new()
    {
        /// <summary>
        /// ChargerIndex compares index names to this one after ToUpper, so a base index named
        /// "primary" also matches.
        /// </summary>
        private const string BridatoEnrPrimary = "PRIMARY";

        #region Constructors

        public KbmMemTableBridatoEnr()
            : base()
        { }

        #endregion

        #region Fonctions

        /// <summary>
        /// The default is SupPrec, so loading a table replaces the current records, while
        /// ChargerEnr appends by default.
        /// </summary>
        public void ChargerBridatoTable(BRIDATOTable<T> table, OptionChargement options = OptionChargement.SupPrec)
        {
            ChargerEnr(table.enregistrements, options);
        }

        public void ChargerEnr(IEnumerable<T> liste, OptionChargement options = OptionChargement.Aucune)
        {
            // Bit test on the flags: with SupPrec set, the current records are cleared before the
            // new ones are added; otherwise they stay.
            if ((options & OptionChargement.SupPrec) == OptionChargement.SupPrec)
            {
                Enregistrements.Clear();
            }

            Enregistrements.AddRange(liste);
        }

        public void ChargerEnr(T enr, OptionChargement options = OptionChargement.Aucune)
        {
            // Wraps the single record in a one-element array so it follows the same clearing rule
            // as a list.
            ChargerEnr(new T[] { enr }, options);
        }

        protected override void ChargerStructure()
        {
            base.ChargerStructure();

            // Ordering continues after the existing definitions: with 3 already defined, the first
            // added column gets order 4.
            int i = typeDefs.Count() + 1;

            foreach (FieldInfo fi in dummy.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                IEnumerable<BRIDATOAttributRubriqueBdd> attrs = fi.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), true).Cast<BRIDATOAttributRubriqueBdd>();
                if (attrs.Count() > 0)
                {
                    BRIDATOAttributRubriqueBdd att = attrs.First();
                    // Skips a column whose name already exists, using exact case-sensitive
                    // equality.
                    if (typeDefs.All(x => x.Nom != att.sNomRubrique))
                    {
                        typeDefs.Add(CreerDefinitionChamp(att.sNomRubrique, FieldTypeExtension.Parser(fi.FieldType, att.iLongueur), att.iLongueur, FieldKind.Normal, i++));
                    }
                }

                IEnumerable<BRIDATOAttributCleExterneBdd> attrsCleExt = fi.GetCustomAttributes(typeof(BRIDATOAttributCleExterneBdd), true).Cast<BRIDATOAttributCleExterneBdd>();
                if (attrsCleExt.Count() > 0)
                {
                    // Scans the linked record's type. Each of its primary-key fields becomes a
                    // column, and every such column reads through the same owner property.
                    foreach (FieldInfo fi2 in fi.FieldType.GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                    {
                        IEnumerable<BRIDATOAttributRubriqueBdd> attrs2 = fi2.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), true).Cast<BRIDATOAttributRubriqueBdd>().Where(x => x.bClePrimaire);
                        if (attrs2.Count() > 0)
                        {
                            typeDefs.Add(new TypeDefinitionBridatoEnrLie<T>(attrs2.First().sNomRubrique, FieldTypeExtension.Parser(fi2.FieldType), attrs2.First().iLongueur, FieldKind.Normal, i++, dummy.GetType().GetProperty(fi.Name.Remove(0, "private_".Length)), fi.FieldType));                            
                        }
                    }
                }
            }

        }

        protected override void ChargerIndex()
        {
            base.ChargerIndex();

            // An existing index named PRIMARY, in any case, means no index is generated.
            if (indexDefs.Any(idx => idx.Nom.ToUpper() == BridatoEnrPrimary))
                return;

            // The set keeps a column named by several fields only once.
            HashSet<string> cles = new HashSet<string>();

            foreach (FieldInfo fi in dummy.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                IEnumerable<BRIDATOAttributRubriqueBdd> attrs = fi.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), true).Cast<BRIDATOAttributRubriqueBdd>();
                if (attrs.Count() > 0)
                {
                    BRIDATOAttributRubriqueBdd att = attrs.First();
                    if (att.bClePrimaire)
                    {
                        cles.Add(att.sNomRubrique);
                    }
                }
            }

            // A type with no primary-key field gets no generated index.
            if (cles.Count > 0)
            {
                IndexDef indexDef = new IndexDef(BridatoEnrPrimary, IndexOption.Primary);

                int no = 0;
                foreach (string cle in cles)
                {
                    // ++no numbers positions from 1, so two keys get positions 1 and 2.
                    indexDef.AjouterChamp(cle, ++no);
                }

                indexDefs.Add(indexDef);
            }
        }

        /// <summary>
        /// Base-created definitions go through the same field lookup, with order 0.
        /// </summary>
        protected override TypeDefinition<T> CreerDefinitionChamp(string nomChamp, FieldType typeChamp, int tailleChamp, FieldKind fieldKind)
        {
            return CreerDefinitionChamp(nomChamp, typeChamp, tailleChamp, fieldKind, 0);
        }

        protected TypeDefinition<T> CreerDefinitionChamp(string nomChamp, FieldType typeChamp, int tailleChamp, FieldKind fieldKind, int ordre)
        {
            // Mis en majuscules : 28/07/2007
            string nomMAJ = nomChamp.ToUpper();

            // Non-normal kinds get an empty definition and need no field or property.
            if (fieldKind != FieldKind.Normal)
            {
                return new TypeDefinitionVide<T>(nomMAJ, typeChamp, tailleChamp, fieldKind, ordre);
            }

            FieldInfo fieldInfo = null;
            // Takes the first non-public instance field whose column attribute name matches; both
            // sides are uppercased, so the match ignores case.
            foreach (FieldInfo fi in dummy.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                IEnumerable<BRIDATOAttributRubriqueBdd> attrs = fi.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), true).Cast<BRIDATOAttributRubriqueBdd>();
                if (attrs.Count() > 0 && attrs.First().sNomRubrique.ToUpper() == nomMAJ)
                {
                    fieldInfo = fi;
                    break;
                }
            }

            if (fieldInfo == null)
            {
                throw new Exception(String.Format("Le champ \"{0}\" est introuvable dans le type \"{1}\"", nomChamp, dummy.GetType().Name));
            }

            // Strips the "private_" prefix to get the property name, so field private_Nom maps to
            // property Nom.
            string nomPropriete = fieldInfo.Name.Remove(0, "private_".Length);
            PropertyInfo infoProp = dummy.GetType().GetProperty(nomPropriete);

            if (infoProp == null)
            {
                throw new Exception(String.Format("La propriété \"{0}\" est introuvable dans le type \"{1}\"", nomChamp, dummy.GetType().Name));
            }

            return new TypeDefinitionPropriete<T>(nomMAJ, typeChamp, tailleChamp, fieldKind, ordre, infoProp);
        }

        #endregion
    }

    /// <summary>
    /// Column for one primary-key field of a linked record: it reads the owner's property, then the
    /// matching key field on the linked object.
    /// </summary>
    internal class TypeDefinitionBridatoEnrLie<T> : TypeDefinitionPropriete<T>
        where T : BRIDATOEnr
    {
        /// <summary>
        /// Type scanned on every read to find the key field whose column name matches.
        /// </summary>
        private Type typeBridatoEnrLie;

        public TypeDefinitionBridatoEnrLie(string nomChamp, FieldType typeChamp, int tailleChamp, FieldKind fieldKind, int ordre, MemberInfo infoMembre, Type typeBridatoEnrLie)
            : base(nomChamp, typeChamp, tailleChamp, fieldKind, ordre, infoMembre)
        {
            this.typeBridatoEnrLie = typeBridatoEnrLie;
        }

        public override object GetValeurMembre(T obj)
        {
            var o = InfoProp.GetValue(obj, null);
            // A missing linked record gives null instead of an error.
            if (o == null)
                return null;

            // Returns the primary-key field of the linked type whose name matches this column, so
            // with a composite key each column reads its own field.
            foreach (FieldInfo fi in typeBridatoEnrLie.GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (fi.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), true).Cast<BRIDATOAttributRubriqueBdd>().Where(x => x.bClePrimaire && x.sNomRubrique.ToUpper() == Nom.ToUpper()).Count() > 0)
                {
                    return fi.GetValue(o);
                }
            }

            // Reached when no primary-key field of the linked type has this column's name.
            throw new Exception("Champ BRIDATOEnr lié introuvable : " + Nom);
        }

        public override void SetValeurMembre(T obj, object valeur)
        {
            // Linked columns are read-only, so any assignment throws.
            throw new Exception("Champ BRIDATOEnr lié non affectable : " + Nom);
        }

        public override Type GetTypeMembre()
        {
           // Reports the owner property's type, not the type of the key field value that
           // GetValeurMembre returns.
           return InfoProp.PropertyType;
        }
    }
}
