/*
 * Lists the folder-type numbers passed to IRDOSession.GetDefaultFolder. They go to COM as they
 * are, so changing one changes which folder opens. Members keep their numbers even out of order,
 * as 9029 sits between 29 and 30.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Redemption
{
#pragma warning disable CS1591

    [Guid("0710311C-A3F3-4CF1-9407-87439D38C544")]
    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.rdoDefaultFolders")]
    public enum rdoDefaultFolders
    {
        olFolderDeletedItems = 3,
        /// <summary>
        /// Chosen by FenviDex when the Outlook_envoi registry value reads "1".
        /// </summary>
        olFolderOutbox = 4,
        olFolderSentMail = 5,
        olFolderInbox = 6,
        olFolderCalendar = 9,
        olFolderContacts = 10,
        olFolderJournal = 11,
        olFolderNotes = 12,
        olFolderTasks = 13,
        /// <summary>
        /// FenviDex's folder for new items unless the Outbox is chosen.
        /// </summary>
        olFolderDrafts = 16,
        olPublicFoldersAllPublicFolders = 18,
        olFolderConflicts = 19,
        olFolderSyncIssues = 20,
        olFolderLocalFailures = 21,
        olFolderServerFailures = 22,
        olFolderJunk = 23,
        olFolderRssSubscriptions = 25,
        olFolderToDo = 28,
        olFolderManagedEmail = 29,
        olPublicFoldersFavorites = 9029,
        olFolderSuggestedContacts = 30,
        olFolderArchive = 9031,
        olFolderAllItemsSearch = 9032,
    }

#pragma warning restore CS1591
}
