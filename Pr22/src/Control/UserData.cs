/*
 * Reads, writes and sizes the device's user data area through the module handle. Each public
 * method first asks the device for the area's layout with the same call and takes the byte size as
 * block count times block size. Read then fetches every block starting at block zero, copies the
 * returned unmanaged buffer into a managed array and passes that buffer to a global reallocation
 * call with size zero. Write pads the caller's bytes to the full area in an unmanaged buffer,
 * which it frees after the call.
 */
using System;
using System.Runtime.InteropServices;
using Pr22.Prins;
using Pr22.Exceptions;

namespace Pr22.Control
{
    /// <summary>
    /// Holds only the module handle and caches no layout, so every method queries the block count
    /// and block size again.
    /// </summary>
    public class UserData
    {
        Prins.gxModule apiHandle;

        internal UserData(Prins.gxModule handle)
        {
            apiHandle = handle;
        }

        /// <summary>
        /// Get the size of the internal userdata area of the device.
        /// </summary>
        /// <returns>Available datasize</returns>
        public int GetSize()
        {
            PR_PARM_PRAPI_GETUSERDATAINFO p = new PR_PARM_PRAPI_GETUSERDATAINFO();
            p.NBlocks = 0;
            p.SBlock = 0;
            // The call returns a filled-in copy of the structure, so the result must be assigned
            // back to p before NBlocks and SBlock are read; for example, 16 blocks of 512 bytes
            // give 8192.
            p = (PR_PARM_PRAPI_GETUSERDATAINFO)
                apiHandle.Call(0x2008005E, p);

            return p.NBlocks * p.SBlock;
        }

        /// <summary>
        /// Reads the whole user data area from the device
        /// </summary>
        /// <returns>The complete raw data</returns>
        public byte[] Read()
        {
            PR_PARM_PRAPI_GETUSERDATAINFO p = new PR_PARM_PRAPI_GETUSERDATAINFO();
            p.NBlocks = 0;
            p.SBlock = 0;
            p = (PR_PARM_PRAPI_GETUSERDATAINFO)
                apiHandle.Call(0x2008005E, p);

            // Requests all NBlocks blocks from block 0 in one call; the device returns a pointer
            // to the data in p2.Data.
            PR_PARM_PRAPI_READUSERDATA p2 = new PR_PARM_PRAPI_READUSERDATA();
            p2.FirstBlock = 0;
            p2.NBlocks = p.NBlocks;
            p2 = (PR_PARM_PRAPI_READUSERDATA)
                apiHandle.Call(0x2008005F, p2);

            byte[] data = new byte[p.NBlocks * p.SBlock];
            Marshal.Copy(p2.Data, data, 0, data.Length);

            // This runs only after Marshal.Copy, because the buffer is handed to the reallocation
            // call with size zero and must not be read after that.
            GX_PARM_GLOBALREALLOC gp = new GX_PARM_GLOBALREALLOC();
            gp.Buffer = p2.Data;
            gp.Size = 0;
            GX_CALL.CallDirect(0x10020000, gp);

            return (data);
        }

        /// <summary>
        /// Writes the whole user data area of the device.
        /// </summary>
        public void Write(byte[] data)
        {
            PR_PARM_PRAPI_GETUSERDATAINFO p = new PR_PARM_PRAPI_GETUSERDATAINFO();
            p.NBlocks = 0;
            p.SBlock = 0;
            p = (PR_PARM_PRAPI_GETUSERDATAINFO)
                apiHandle.Call(0x2008005E, p);

            // Data longer than the area is rejected, and shorter data is accepted; with an
            // 8192-byte area, 8193 bytes throw DataOutOfRange.
            if (data.Length > p.NBlocks * p.SBlock)
                throw new DataOutOfRange("[pr22] data length >" + (p.NBlocks * p.SBlock));

            PR_PARM_PRAPI_WRITEUSERDATA p2 = new PR_PARM_PRAPI_WRITEUSERDATA();
            p2.FirstBlock = 0;
            p2.NBlocks = p.NBlocks;
            // The new array starts zero-filled, so bytes past data.Length are written as zeros and
            // the whole area is always written.
            byte[] writedata = new byte[p.NBlocks * p.SBlock];
            data.CopyTo(writedata, 0);
            p2.Data = System.Runtime.InteropServices.Marshal.AllocHGlobal(p.NBlocks * p.SBlock);

            System.Runtime.InteropServices.Marshal.Copy(writedata, 0, p2.Data, writedata.Length);
            try
            {
                apiHandle.Call(0x20080060, p2);
            }
            catch (Exceptions.General ex)
            {
                throw (ex);
            }
            finally
            {
                // Runs whether the write call succeeds or throws, so the buffer from AllocHGlobal
                // is released on every path.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(p2.Data);
            }
        }

    }

}
