/*
 * Walks a native directory tree. LocateModule scans the direct children of the stored device
 * handle for a folder whose name equals a looked-up string and returns that folder's child count.
 * CollectModules visits the first moduleCount children of a given parent and gathers every
 * non-folder entry under each into one shared handle list. Each native call returns a status where
 * zero means success, and a nonzero status is returned straight to the caller.
 */
using System;
using System.Collections.Generic;

internal sealed class ModuleLocator : CommandAction
{
    private readonly IntPtr deviceHandle;

    public ModuleLocator(ref CameraProperties properties, ref IntPtr handle)
        : base(ref properties)
    {
        this.deviceHandle = handle;
    }

    /// <summary>
    /// If no child matches, module keeps the value passed in and the final count is read from that
    /// handle.
    /// </summary>
    public uint LocateModule(IntPtr parent, ref IntPtr module, out int count)
    {
        count = 0;
        NativeApi.ModuleInfo info = new NativeApi.ModuleInfo();
        info.FileName = string.Empty;
        info.Size = 0UL;
        int moduleCount;
        uint status = NativeApi.EdsGetChildCount(this.deviceHandle, out moduleCount);
        if (status != 0u)
        {
            return status;
        }
        for (int i = 0; i < moduleCount; i++)
        {
            IntPtr candidate;
            // A failed child lookup is skipped, not returned, and the loop goes on to the next
            // index.
            status = NativeApi.GetChildAtIndex(this.deviceHandle, i, out candidate);
            if (status == 0u)
            {
                status = NativeApi.EdsGetDirectoryItemInfo(candidate, out info);
                if (status != 0u)
                {
                    return status;
                }
                if (info.FileName == StringResolver.LookupString(1204565338) && info.IsFolder == 1)
                {
                    module = candidate;
                    break;
                }
                // Only non-matching children reach here, so the matched handle stays unreleased
                // for the caller.
                if (candidate != IntPtr.Zero)
                {
                    NativeApi.EdsRelease(candidate);
                }
            }
        }
        return NativeApi.EdsGetChildCount(module, out count);
    }

    /// <summary>
    /// buffer.Counts needs at least moduleCount slots. Counts[i] is how many consecutive list
    /// entries child i added; for example, counts 2 and 3 give a total of 5.
    /// </summary>
    public uint CollectModules(ref IntPtr device, ref int moduleCount, ref int total, ref HandleBuffer buffer, ref List<IntPtr> handles)
    {
        total = 0;
        int i;
        for (i = 0; i < moduleCount; i++)
        {
            int found = 0;
            uint status = this.CountModule(ref device, i, ref found, ref handles);
            if (status != 0u)
            {
                return status;
            }
            total += found;
            buffer.Counts[i] = found;
        }
        return 0u;
    }

    /// <summary>
    /// Handles are added as they are found, so after an error return the list may already hold some
    /// of this child's entries while found is left unchanged.
    /// </summary>
    private uint CountModule(ref IntPtr device, int index, ref int found, ref List<IntPtr> handles)
    {
        IntPtr module;
        uint status = NativeApi.GetChildAtIndex(device, index, out module);
        if (status != 0u)
        {
            return status;
        }
        NativeApi.ModuleInfo info;
        status = NativeApi.EdsGetDirectoryItemInfo(module, out info);
        if (status != 0u)
        {
            return status;
        }
        int matches = 0;
        int childCount = 0;
        status = NativeApi.EdsGetChildCount(module, out childCount);
        if (status != 0u)
        {
            return status;
        }
        for (int i = 0; i < childCount; i++)
        {
            IntPtr child;
            status = NativeApi.GetChildAtIndex(module, i, out child);
            if (status != 0u)
            {
                return status;
            }
            status = NativeApi.EdsGetDirectoryItemInfo(child, out info);
            if (status != 0u)
            {
                return status;
            }
            if (info.IsFolder == 0)
            {
                handles.Add(child);
                matches++;
            }
        }
        found = matches;
        return 0u;
    }

    public struct HandleBuffer
    {
        public IntPtr Handle;
        public int Length;
        public int[] Counts;

        public HandleBuffer(int length)
        {
            this.Handle = IntPtr.Zero;
            this.Length = length;
            this.Counts = new int[this.Length];
        }
    }
}
