#pragma warning disable 1591

namespace Microsoft.Office.Interop.Outlook
{
    #region Enumerations

    [System.Runtime.InteropServices.TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlItemType")]
    public enum OlItemType
    {
        olMailItem = 0,
        olAppointmentItem = 1,
        olContactItem = 2,
        olTaskItem = 3,
        olJournalItem = 4,
        olNoteItem = 5,
        olPostItem = 6,
        olDistributionListItem = 7,
        /// <summary>
        /// The values are explicit, so 8 to 10 are not used and the numbers sent across COM stay
        /// fixed.
        /// </summary>
        olMobileItemSMS = 11,
        olMobileItemMMS = 12,
    }

    [System.Runtime.InteropServices.TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlImportance")]
    public enum OlImportance
    {
        olImportanceLow = 0,
        olImportanceNormal = 1,
        olImportanceHigh = 2,
    }

    #endregion

    #region Interfaces

    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.Guid("00063034-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.ComImport]
    public interface _MailItem
    {
        /// <summary>
        /// The property and both accessors carry the same dispatch id, 23.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        Microsoft.Office.Interop.Outlook.OlImportance Importance
        {
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Subject travels as a COM BSTR in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        string Subject
        {
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Modal is marshalled as a VARIANT; because it is an optional object parameter, C# callers
        /// may omit it and Type.Missing is passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61606)]
        void Display([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Modal);
        
        /// <summary>
        /// Recipients are read and written as a single BSTR string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3588)]
        string To
        {
            [System.Runtime.InteropServices.DispIdAttribute(3588)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3588)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }

    #endregion
}
