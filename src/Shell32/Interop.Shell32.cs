#pragma warning disable 1591

namespace Shell32
{
    #region Interfaces

    [System.Runtime.InteropServices.Guid("BBCBDE60-C3FF-11CE-8350-444553540000")]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Reflection.DefaultMember("Title")]
    [System.Runtime.InteropServices.ComImport]
    public interface Folder
    {
        
        /// <summary>
        /// Returns the folder's contents as a COM interface pointer wrapped as FolderItems.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743812)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Shell32.FolderItems Items();
        
        /// <summary>
        /// Both arguments are VARIANTs; vOptions is optional, so omitting it passes Type.Missing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743816)]
        void CopyHere([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vItem, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vOptions);
    }

    [System.Runtime.InteropServices.Guid("FAC32C80-CBE4-11CE-8350-444553540000")]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Reflection.DefaultMember("Name")]
    [System.Runtime.InteropServices.ComImport]
    public interface FolderItem
    {
        /// <summary>
        /// Dispatch id 0 makes Name the default member, matching the DefaultMember attribute above.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        string Name
        {
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(0)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }

    [System.Runtime.InteropServices.Guid("744129E0-CBE5-11CE-8350-444553540000")]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.ComImport]
    public interface FolderItems : System.Collections.IEnumerable
    {
        /// <summary>
        /// Read-only count of the entries in the collection.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        int Count
        {
            [System.Runtime.InteropServices.DispId(1610743808)]
            get;
        }
        
        /// <summary>
        /// Dispatch id -4 is the COM new-enum member; the custom marshaler turns the returned COM
        /// enumerator into an IEnumerator, and new hides IEnumerable.GetEnumerator so foreach goes
        /// through COM.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
    #endregion
}
