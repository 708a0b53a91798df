/*
 * Collects the conditions, attributes to load and sort order for a user search, then turns them
 * into one LDAP filter string. Callers fill Filter, PropertiesToLoad and SortOpt, and
 * BRIDATOLdap.GetUsers reads GenerateFilter, PropertiesToLoad and SortOpt. By default, accounts
 * whose cn begins with "Administrat" are excluded, disabled accounts are excluded, and the results
 * are sorted by samaccountname.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.DirectoryServices;

namespace BRIDATO.Util
{
    public class BRIDATOLdapFiltre
    {
        public const string LIB_OBJECT_CATEGORY = "objectCategory=";
        public const string LIB_OBJECT_CLASS = "objectClass=";
        public const string LIB_SAMACCOUNTNAME = "samaccountname=";
        public const string LIB_AZUSER = "azuser=";

        public const string PROP_CAT_PERSON = "objectCategory=person";
        public const string PROP_CAT_COMPUTER = "objectCategory=computer";
        /// <summary>
        /// Bitwise-AND matching rule: true when the account-disabled flag (value 2) is set in
        /// userAccountControl.
        /// </summary>
        public const string PROP_DISABLED_ACCOUNT = "useraccountcontrol:1.2.840.113556.1.4.803:=2";
        public const string PROP_CN_ADMIN = "cn=Administrat*";
        public const string PROP_CONTAIN_AZUSER = "azuser=*";

        public HashSet<string> Filter { get; } = new HashSet<string>();
        public HashSet<string> PropertiesToLoad { get; } = new HashSet<string>();
        /// <summary>
        /// Null after RemoveSortOption, in which case GetUsers leaves the results unsorted.
        /// </summary>
        public SortOption SortOpt { get; private set; } = new SortOption("samaccountname", SortDirection.Ascending);
        public bool IgnoreAdmin { get; set; } = true;
        public bool IgnoreDisabled { get; set; } = true;

        public BRIDATOLdapFiltre()
        {
            AddPropertyToLoad("distinguishedname");
        }

        /// <summary>
        /// Lowercased so that "distinguishedName" and "distinguishedname" are stored once in the
        /// set.
        /// </summary>
        public void AddPropertyToLoad(string attrib)
        {
            PropertiesToLoad.Add(attrib.ToLower());
        }

        public void AddPropertyToLoad(params string[] attribs)
        {
            foreach(string attrib in attribs)
            {
                if (!string.IsNullOrWhiteSpace(attrib))
                {
                    PropertiesToLoad.Add(attrib.ToLower());
                }
            }
        }

        public void ClearPropertiesToLoad()
        {
            PropertiesToLoad.Clear();
            // distinguishedname is added back so that it is still loaded after the set is cleared.
            AddPropertyToLoad("distinguishedname");
        }

        public void AddToFilter(string value, bool isPositive = true)
        {
            // A blank value becomes an empty string through OpeNOT, and PrepCondition later drops
            // it.
            Filter.Add(isPositive ? value : BRIDATOLdap.OpeNOT(value));
        }

        public void ClearFilter()
        {
            Filter.Clear();
        }

        public void SetSortOption(string propertyName, SortDirection direction = SortDirection.Ascending)
        {
            SortOpt = new SortOption(propertyName, direction);
        }

        public void RemoveSortOption()
        {
            SortOpt = null;
        }

        public void SetIgnoreAdminAndDisabled(bool admin, bool disabled)
        {
            IgnoreAdmin = admin;
            IgnoreDisabled = disabled;
        }

        /// <summary>
        /// With the defaults and Filter holding "azuser=*", this returns
        /// "(&amp;(!(cn=Administrat*))(!(useraccountcontrol:1.2.840.113556.1.4.803:=2))(azuser=*))".
        /// With no conditions at all, it returns an empty string.
        /// </summary>
        public string GenerateFilter()
        {
            List<string> filter = new List<string>();

            if(IgnoreAdmin)
            {
                filter.Add(BRIDATOLdap.OpeNOT((PROP_CN_ADMIN)));
            }

            if(IgnoreDisabled)
            {
                filter.Add(BRIDATOLdap.OpeNOT(PROP_DISABLED_ACCOUNT));
            }

            filter.AddRange(Filter.ToArray());

            return BRIDATOLdap.OpeAND(filter.ToArray());
        }
    }
}
