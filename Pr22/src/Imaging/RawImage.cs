/*
 * Manages a native image through a raw pointer, pimage, which the constructors, Alloc, Create,
 * Load, FromVariant and FromBitmap fill in, while explicit releases go through _UnrefImage, which
 * also clears the pointer. Header fields are read straight from native memory at fixed offsets
 * that shift with the pointer size. Operations go through Call or CallNP, which keep this object
 * alive for the length of the native call. Conversions return new RawImage instances that the
 * caller must dispose, and Save copies the engine's output into a managed array before the native
 * buffer is released.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;

using Pr22.Exceptions;
using Pr22.Processing;
using Pr22.Prins;
using Pr22.Util;

namespace Pr22.Imaging
{
    public class RawImage : IDisposable
    {
        bool Disposed = false;

        /// <summary>
        /// Native image pointer. IntPtr.Zero means there is no image, and the header getters then
        /// return defaults: an empty Size, -1, Undef or IntPtr.Zero.
        /// </summary>
        IntPtr pimage;

        public RawImage()
        {
            pimage = IntPtr.Zero;
        }

        public void Dispose()
        {
            lock (this)
            {
                if (!Disposed)
                {
                    _UnrefImage();
                    Disposed = true;
                    GC.SuppressFinalize(this);
                }
            }
        }

        /// <summary>
        /// Reached only when Dispose was skipped; the reference is dropped once, and errors are
        /// swallowed because a finalizer must not throw.
        /// </summary>
        ~RawImage()
        {
            try
            {
                if(!Disposed)
                {
                    _UnrefImage();
                    Disposed = true;
                }
            }
            catch
            {
                // do nothing
            }
        }

        /// <summary>
        /// Assigning another image shares its native object. The old reference is dropped first and
        /// the new one gets an extra reference; nothing happens when both already point to the same
        /// object.
        /// </summary>
        private RawImage Image
        {
            set
            {
                if (pimage != value.pimage)
                {
                    if (pimage != IntPtr.Zero)
                        _UnrefImage();
                    value._RefImage(); // add a reference
                    pimage       = value.pimage;
                }
            }
        }

        /// <summary>
        /// Checks the image structure by calling the engine.
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            try 
            { 
                Call(0x11040016, pimage); 
            } catch { return false;}
            return true;
        }

        /// <summary>
        /// Sharing constructor: after it runs, both instances point to the same native image, and
        /// each holds a reference taken through _RefImage.
        /// </summary>
        public RawImage(RawImage image)
        {
            pimage = IntPtr.Zero;
            image._RefImage();
            pimage = image.pimage;
        }

        /// <summary>
        /// Header fields start after the pixel pointer at offset 8, so their offsets add the
        /// pointer size. In a 64-bit process Width is read at 24 and Height at 28; in a 32-bit
        /// process they are read at 20 and 24.
        /// </summary>
        public Size Size
        {
            get
            {
                Size result = new Size();
                if (pimage != IntPtr.Zero)
                {
                    result.Width  = Marshal.ReadInt32(pimage, 16 + Marshal.SizeOf(pimage));
                    result.Height = Marshal.ReadInt32(pimage, 20 + Marshal.SizeOf(pimage));
                }
                return result;
            }
        }

        /// <summary>
        /// Resolution is stored in dots per metre, which is why ToBitmap divides by 39.37 to get
        /// DPI; -1 means there is no image.
        /// </summary>
        public int HRes
        {
            get
            {
                if(pimage != IntPtr.Zero)
                    return Marshal.ReadInt32(pimage, 28 + Marshal.SizeOf(pimage));
                return -1;
            }
        }

        public int VRes
        {
            get
            {
                if (pimage != IntPtr.Zero)
                    return Marshal.ReadInt32(pimage, 32 + Marshal.SizeOf(pimage));
                return -1;
            }
        }

        /// <summary>
        /// A duplicate is an image that references the same underlying buffer.
        /// </summary> 
        public RawImage Duplicate()
        {
            // The result is allocated first so that the engine has a target image to fill; the
            // pointer it returns replaces result.pimage.
            GX_PARM_DUPLICATEIMAGE parms = new GX_PARM_DUPLICATEIMAGE();
            RawImage result = new RawImage();
            result.Alloc();
            parms.target = result.pimage;
            parms.source = this.pimage;

            parms = (GX_PARM_DUPLICATEIMAGE)Call(0x11040021, parms);
            result.pimage = parms.target;
            return result;
        }

        public RawImage Load(BinData buffer)
        {
            // Uses format code 0, whereas FromBitmap loads pixel bytes with raw set, which sends
            // -1.
            return Load(buffer.ToByteArray(), false);
        }

        private RawImage Load(byte[] buffer, bool raw)
        {
            // Allocates a native image if none exists. The bytes are staged in unmanaged memory,
            // which is freed in finally even when the call throws.
            if (pimage == IntPtr.Zero)
                Alloc();

            GX_PARM_LOADRAWPIXELS parms = new GX_PARM_LOADRAWPIXELS();
            IntPtr pbuffer = Marshal.AllocHGlobal(buffer.Length);
            parms.pimage = pimage;
            parms.buffer = pbuffer;
            parms.buflen = buffer.Length;
            parms.format = (raw ? -1 : 0 );
            try
            {
                Marshal.Copy(buffer, 0, pbuffer, buffer.Length);
                Call(0x11040014, parms);
            }
            finally
            {
                Marshal.FreeHGlobal(pbuffer);
            }
            return this;
        }

        /// <summary>
        /// Convert image in memory
        /// </summary>
        public BinData Save(FileFormat fileformat)
        {
            return Save(fileformat, null, null);
        }

        public BinData Save(FileFormat fileformat, Variant properties, String comments)
        {
            GX_PARM_SAVEIMAGETOMEM2 parms = new GX_PARM_SAVEIMAGETOMEM2();
            // Two unmanaged out-slots receive the result: buffer gets a pointer to the encoded
            // data and buflen its 32-bit length.
            IntPtr buffer   = Marshal.AllocHGlobal(IntPtr.Size);
            IntPtr buflen   = Marshal.AllocHGlobal(4);

            parms.pimage     = pimage;
            parms.buffer     = buffer;
            parms.buflen     = buflen;
            // The FileFormat value indexes this table, so Png = 6 selects "png" and Jpeg2k_Stream
            // = 3 selects "jpeg2k_jpc"; the table order must match the enum.
            String[] format = { "", "bmp", "jpeg", "jpeg2k_jpc", "jpeg2k", "raw","png","wsq"};
            parms.fileformat = (IntPtr)new SysString(format[(int)fileformat]);
            if (properties != null)
                parms.properties = properties._variant;
            if (comments != null)
            {
                // Comments are passed to the engine as a one-element list variant.
                Variant v = new Variant(0, Variant.ListT.List);
                v.List += new Variant(0, comments);
                parms.comments = v._variant;
            }

            try
            {
                // Both slots are zeroed before the call, so the finally block reads defined values
                // even if the call fails before writing them.
                Marshal.WriteInt32(buflen, 0);
                Marshal.WriteIntPtr(buffer, IntPtr.Zero);
                parms = (GX_PARM_SAVEIMAGETOMEM2)Call(0x11040029, parms);
                // The data is copied into a managed array before the finally block releases the
                // engine's buffer.
                int size = Marshal.ReadInt32(parms.buflen);
                byte[] result = new byte[size];
                Marshal.Copy(Marshal.ReadIntPtr(parms.buffer), result, 0, size);

                return new BinData(result);
            }
            finally
            {
                // release buffer
                GX_PARM_GLOBALREALLOC param;
                // Hands the engine-owned data buffer back with size 0, then frees the two slots
                // allocated above.
                param.Buffer = Marshal.ReadIntPtr(parms.buffer);
                param.Size = 0;
                GX_CALL.CallDirect(0x10020000, param);

                Marshal.FreeHGlobal(buflen);
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// The engine builds a variant with the given id and name from this image, and the returned
        /// Variant wraps it.
        /// </summary>
        public Variant ToVariant(int varid, String varname)
        {
            GX_PARM_IMAGETOVARIANT parms = new GX_PARM_IMAGETOVARIANT();
            parms.pimage = pimage;
            parms.varid = varid;
            parms.name = (IntPtr)new SysString(varname);
            Variant result = new Variant();
            
            parms = (GX_PARM_IMAGETOVARIANT)Call(0x11040022, parms);

            result = new Variant(parms.variant);
            return result;
        }

        public RawImage FromVariant(Variant source)
        {
            GX_PARM_IMAGEFROMVARIANT parms = new GX_PARM_IMAGEFROMVARIANT();

            // The current reference is dropped before the engine writes a new image pointer into
            // parms.pimage.
            if (pimage != IntPtr.Zero) // free old
                _UnrefImage();

            parms.variant = source._variant;
            parms.pimage = IntPtr.Zero; // will be set now by engine

            parms = (GX_PARM_IMAGEFROMVARIANT)Call(0x11040023, parms);
            pimage = parms.pimage;

            // Keeps source, and therefore its native variant, from being collected while the call
            // was using it.
            GC.KeepAlive(source); 

            return this;
        }

        public Bitmap ToBitmap()
        {
            if (pimage == IntPtr.Zero)
                throw new InvalidImage("[pr22]");

            System.Drawing.Imaging.PixelFormat pf;
            RawImage.PixelFormat supportedFormat;
            RawImage raw;
            Bitmap tmp, result;

            // RGB and BGR map to 24-bit BGR, and RGBA and BGRA to 32-bit ARGB; every other format
            // is converted to 24-bit BGR, so a Gray image, for example, goes through
            // ConvertPixelFormat(BGR).
            switch (Format) // select output type
            {
                case RawImage.PixelFormat.BGR:
                case RawImage.PixelFormat.RGB:
                    supportedFormat = RawImage.PixelFormat.BGR;
                    pf = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
                    break;
                case RawImage.PixelFormat.BGRA:
                case RawImage.PixelFormat.RGBA:
                    supportedFormat = RawImage.PixelFormat.BGRA;
                    pf = System.Drawing.Imaging.PixelFormat.Format32bppArgb;
                    break;
                default:
                    supportedFormat = RawImage.PixelFormat.BGR;
                    pf = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
                    break;
            }

            raw = this;
            if (Format != supportedFormat) // convert to BGR(A)
                raw = ConvertPixelFormat(supportedFormat, 0);

            // tmp only wraps raw's pixel memory with raw's stride; no pixels are copied yet.
            tmp = new Bitmap(raw.Size.Width, raw.Size.Height, raw.SLine, pf, raw.RawData);
            // HRes and VRes are in dots per metre, so dividing by 39.37 gives DPI; 11811, for
            // example, becomes about 300.
            if (raw.HRes > 0 && raw.VRes > 0)
                tmp.SetResolution(((float)raw.HRes) / 39.37f, ((float)raw.VRes) / 39.37f);

            // On Linux the wrapping bitmap is returned directly when no conversion was needed; it
            // still references this image's pixel memory.
            if (SysString.isLinux && Object.ReferenceEquals(raw, this)) // GDI 'native' for linux
                return tmp;

            // Copying into an independent Bitmap lets tmp and any converted image be released.
            // GC.KeepAlive(raw) keeps raw's pixel memory reachable until the copy has been made.
            result = new Bitmap(tmp);
            result.SetResolution(tmp.HorizontalResolution, tmp.VerticalResolution);

            GC.KeepAlive(raw);
            tmp.Dispose();
            // Only a converted temporary is disposed; this image itself stays with the caller.
            if (!Object.ReferenceEquals(raw,this))
                raw.Dispose();

            return result;
        }

        public RawImage FromBitmap(Bitmap bm)
        {
            // Pixels are requested as 24-bit RGB, so every source arrives in GDI+'s BGR byte
            // order, which matches the PixelFormat.BGR image created below.
            BitmapData bmd = bm.LockBits(new Rectangle(0, 0, bm.Width, bm.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            Alloc();
            // The absolute stride sets both the native image's line size and the byte count,
            // Stride * Height.
            int Stride = bmd.Stride > 0 ? bmd.Stride : - bmd.Stride;
            Create(PixelFormat.BGR, bm.Width, bm.Height, Stride);
            byte[] data = new byte[Stride * bm.Height];
            Marshal.Copy(bmd.Scan0, data, 0, data.Length);
            bm.UnlockBits(bmd);
            // Loads the copied pixels with raw set, after Create has sized the image to match.
            Load(data, true);
            // Stores bitmap DPI as dots per metre, the inverse of ToBitmap; 96 DPI becomes 3779
            // after truncation.
            Marshal.WriteInt32(pimage, 28 + IntPtr.Size, (int)((float)bm.HorizontalResolution * 39.37f));
            Marshal.WriteInt32(pimage, 32 + IntPtr.Size, (int)((float)bm.VerticalResolution * 39.37f));

            return this;
        }

        public PixelFormat Format
        {
            get
            {
                if (pimage != IntPtr.Zero)
                    return (PixelFormat)Marshal.ReadInt32(pimage, 12 + Marshal.SizeOf(pimage));
                return PixelFormat.Undef;
            }
        }

        public int SLine
        {
            get
            {              
                if (pimage != IntPtr.Zero)
                    return Marshal.ReadInt32(pimage, 24 + Marshal.SizeOf(pimage));
                return -1;
            }
        }

        /// <summary>
        /// RawData is the pointer at offset 8 and RawSize the 32-bit value right after it, which is
        /// why every other header offset is shifted by IntPtr.Size.
        /// </summary>
        public IntPtr RawData
        {
            get
            {                
                if (pimage != IntPtr.Zero)
                    return Marshal.ReadIntPtr(pimage, 8);
                return IntPtr.Zero;
            }
        }

        public int RawSize
        {
            get
            {                
                if (pimage != IntPtr.Zero)
                    return Marshal.ReadInt32(pimage, 8 + IntPtr.Size);
                return -1;
            }
        }

        public enum PixelFormat
        {
            Undef = 0,
            Gray  = 1,
            RGB555 = 2,
            BGR555 = 3,
            RGB565 = 4,
            BGR565 = 5,
            RGB = 6,
            BGR = 7,
            RGBA = 8,
            BGRA = 9,
            YUV422 = 10,
            Gray12 = 11,
            RGB12 = 12,
            BGR12 = 13,
            GBRG = 14,
            BGGR = 15,
            RGGB = 16,
            GRBG = 17
        }

        /// <summary>
        /// These values index the format-name table in Save, so their numbers must stay in step
        /// with it.
        /// </summary>
        public enum FileFormat
        {
            Bmp=1,
            Jpeg=2,
            Jpeg2k_Stream=3,
            Jpeg2k=4,
            Raw=5,
            Png=6,
            Wsq=7
        }

        // low level methods
        protected RawImage Alloc()
        {
            // Drops any current image first. Because _UnrefImage zeroes pimage, the call receives
            // zero and returns a new native image pointer.
            if (pimage != IntPtr.Zero)
                _UnrefImage();
            pimage = (IntPtr)Call(0x11040007, pimage);
            return this;
        }

        public RawImage Create(PixelFormat format, int xsize, int ysize, int sline)
        {
            // Allocates on demand; the engine can return a different pointer, which is stored back
            // into pimage.
            if (pimage == IntPtr.Zero)
                Alloc();

            GX_PARM_CREATEIMAGE parms = new GX_PARM_CREATEIMAGE();

            parms.pimage = this.pimage;
            parms.format = (int)format;
            parms.xsize  = xsize;
            parms.ysize  = ysize;
            parms.sline  = sline;

            parms = (GX_PARM_CREATEIMAGE)Call(0x1104000B, parms);
            this.pimage = parms.pimage;

            return this;
        }

        public RawImage ConvertPixelFormat(PixelFormat format, int sline)
        {
            // The output goes into a separately allocated RawImage that the caller must dispose.
            RawImage result = new RawImage();
            result.Alloc();
            
            GX_PARM_CONVERTIMAGE parms = new GX_PARM_CONVERTIMAGE();
            parms.Src = this.pimage;
            parms.Dest = result.pimage;
            parms.Format = (int)format;
            parms.SLine = 0;
            parms.XSize = this.Size.Width;
            parms.YSize = this.Size.Height;

            parms = (GX_PARM_CONVERTIMAGE)Call(0x1104000C, parms);
            result.pimage = parms.Dest;

            return result;
        }

        /// <summary>
        /// Every call targets a fixed module handle. GC.KeepAlive(this) stops the finalizer, which
        /// would release pimage, from running while the native call is still using it.
        /// </summary>
        private Object Call(Int32 cmd, Object str)
        {
            gxHANDLE module;
            GX_CALL call = new GX_CALL();

            module    = new gxHANDLE();
            module.handle = -61180;
            str       = call.Call(module, cmd, str);
            GC.KeepAlive(this);

            return str;
        }

        /// <summary>
        /// Variant for calls that take only the image pointer; it returns the pointer unchanged.
        /// </summary>
        private Object CallNP(Int32 cmd, IntPtr str)
        {
            gxHANDLE module;
            GX_CALL call = new GX_CALL();

            module    = new gxHANDLE();
            module.handle = -61180;
            call.CallNP(module, cmd, str);

            GC.KeepAlive(this);

            return str;
        }

        private RawImage _RefImage()
        {
            CallNP(0x11040009, pimage);
            return this;
        }

        private RawImage _UnrefImage()
        {
            CallNP(0x1104000A, pimage);
            // Clearing the pointer after the release makes the header getters report no image
            // instead of reading the old address.
            pimage = IntPtr.Zero;
            return this;
        }
    }
}
