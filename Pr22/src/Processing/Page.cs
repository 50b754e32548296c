using System;
using Pr22.Prins;
using Pr22.Util;
using Pr22.Exceptions;
using Pr22.Imaging;
using Pr22.Task;

namespace Pr22.Processing
{
	/// <summary>
    /// Represents a page of a multipage document. This class encapsulates several page
    /// specific operations such as removing or selecting images, or calling {@link #Analyze}
    /// to start the analysis of the data.
	/// </summary>
	public class Page : IDisposable
	{
        private const int DocPageImageList = -804257791;
        private const int DocPageImageLight = -803209214;
        private const int AnalyzeCommand = 537395384;

        private readonly gxModule ApiHandle;
        private readonly int PageNumber;
        // this is an internal field, in order to make it available for other classes
        // that work with image lists
        internal Variant ImageList;
        private Boolean Disposed = false;
		/// <summary>
		/// Constructs a page, which is numbered according to the provided
		/// parameter <code>pageNum</code>.
		/// </summary>
		/// <param name="handle"></param>
		/// <param name="pageNum"></param>
		/// <param name="imageList"></param>
		internal Page(gxModule handle, int pageNum, Variant imageList)
		{
			ApiHandle = handle;
			PageNumber = pageNum;
			// The page takes its own reference on the list, released once by Dispose or the
			// finalizer.
			ImageList = imageList.Ref();
		}

		public void Dispose()
		{
			// The lock keeps concurrent Dispose calls from releasing the list twice.
			lock (this)
			{
				if (!Disposed)
				{
					ImageList.Leave();
					Disposed = true;
					GC.SuppressFinalize(this);
				};
			};
		}

		~Page()
		{
			// Finalizers must not throw, so any failure from Leave is swallowed.
			try
			{
				if (!Disposed)
				{
					ImageList.Leave();
					Disposed = true;
				}
			}
			catch (Exception)
			{
				// nothing to do here
			}
		}


		/// <summary>
		/// Removes all images with the given {@link Light} from the page.
		/// </summary>
		/// <param name="light"></param>
		/// <returns></returns>
		public Page Del(Light light)
		{
			// Building a fresh list keeps the original intact for any other holder of that
			// reference.
			Variant newImageList = new Variant(DocPageImageList, Variant.ListT.List);
			// Loop throughout the original image list
			for (int i = 0; i < (int)ImageList.NItems; i++)
			{
				// ignoring entries, of the desired {@link Light}
				if (ImageList[i].member(DocPageImageLight).ToInt()
					!= (int)light)
				{
					newImageList.AddListItem(ImageList[i]);
				}
			}
			// The new list replaces the old one after Leave on the old one; the page is returned
			// for chaining.
			ImageList.Leave();
			ImageList = newImageList;
			return this;
		}

		/// <summary>
		/// Return the image by the given light. If an image with the given light
		/// does not exist an exception is thrown.
		/// </summary>
		/// <param name="light"></param>
		/// <returns></returns>
		public DocImage Select(Light light)
		{
			int i;
			//searching for the first image with the stated light
			for (i = 0; i < (int)ImageList.NItems; i++)
			{
				if (ImageList[i].member(DocPageImageLight).ToInt()
					== (int)light)
				{
					break;
				}
			};
			// Reaching the end of the loop without a break means no image has that light.
			if (i >= (int)ImageList.NItems)
			{
				throw new EntryNotFound("[pr22] (light)");
			}
			return new DocImage(ApiHandle, ImageList[i], PageNumber);
		}

		/// <summary>
		/// Returns the image at the given <code>index</code> of the
		/// list. If the index is too high, an exception is thrown.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public DocImage SelectByIndex(int index)
		{
			// Only the upper bound is checked; a negative index goes straight to the list indexer.
			if ((int)ImageList.NItems <= index)
			{
				throw new DataOutOfRange("[pr22] (index)");
			}
			return new DocImage(ApiHandle, ImageList[index], PageNumber);
		}

		/// <summary>
		/// Executes an analyzing task on the page. The result of the task is a
		/// document. Depending on the task itself this document can be
		/// either empty or be rich with information.
		/// </summary>
		/// <param name="task"></param>
		/// <returns></returns>
        public Document Analyze(EngineTask task)
		{
            PR_PARM_PRAPI_ANALYZE parms = new PR_PARM_PRAPI_ANALYZE();

            // assign variants
            parms.Page = ImageList._variant;
            // The unmanaged buffer holds one 32-bit value per task field; with zero fields it is
            // zero-sized. It is freed in the finally block whether or not the call throws.
            parms.Task = System.Runtime.InteropServices.Marshal.AllocHGlobal(task.Fields.Count*sizeof(int));

			try
			{
				// fill in the task
                for (int i = 0; i < task.Fields.Count; i++)
				{
                    System.Runtime.InteropServices.Marshal.WriteInt32(parms.Task, i * sizeof(int), (int)task.Fields[i]);
				};
               
                parms.Tasklen = task.Fields.Count;
                // send the analyze call
                parms = (PR_PARM_PRAPI_ANALYZE)ApiHandle.Call
                        (AnalyzeCommand, parms);
			}
			finally
			{
				// parms is reassigned by the call result; Task is read after the call, so the
				// freed pointer is the one the call returned in the struct.
				System.Runtime.InteropServices.Marshal.FreeHGlobal(parms.Task);
			};
			
			// return document
			return new Document(ApiHandle, new Variant(parms.Doc));
		}
	}
}
