using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace BraraRio.CtrlLib.Resources
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
	internal class Images
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal static Bitmap _lock
		{
			get
			{
				return (Bitmap)Images.ResourceManager.GetObject("_lock", Images.resourceCulture);
			}
		}

		internal static Bitmap BrowseFolder
		{
			get
			{
				return (Bitmap)Images.ResourceManager.GetObject("BrowseFolder", Images.resourceCulture);
			}
		}

		internal static Bitmap bullet_close
		{
			get
			{
				return (Bitmap)Images.ResourceManager.GetObject("bullet_close", Images.resourceCulture);
			}
		}

		internal static Bitmap control_bottom_end
		{
			get
			{
				return (Bitmap)Images.ResourceManager.GetObject("control_bottom_end", Images.resourceCulture);
			}
		}

		internal static Bitmap control_top_end
		{
			get
			{
				return (Bitmap)Images.ResourceManager.GetObject("control_top_end", Images.resourceCulture);
			}
		}

		internal static Bitmap Delete
		{
			get
			{
				return (Bitmap)Images.ResourceManager.GetObject("Delete", Images.resourceCulture);
			}
		}

		internal static Bitmap Disk
		{
			get
			{
				return (Bitmap)Images.ResourceManager.GetObject("Disk", Images.resourceCulture);
			}
		}

		internal static Bitmap Error
		{
			get
			{
				return (Bitmap)Images.ResourceManager.GetObject("Error", Images.resourceCulture);
			}
		}

		internal static Bitmap exclamation
		{
			get
			{
				return (Bitmap)Images.ResourceManager.GetObject("exclamation", Images.resourceCulture);
			}
		}

		internal static Bitmap FileOpen
		{
			get
			{
				return (Bitmap)Images.ResourceManager.GetObject("FileOpen", Images.resourceCulture);
			}
		}

		internal static Bitmap FolderClose
		{
			get
			{
				return (Bitmap)Images.ResourceManager.GetObject("FolderClose", Images.resourceCulture);
			}
		}

		internal static Bitmap garbage_delete
		{
			get
			{
				return (Bitmap)Images.ResourceManager.GetObject("garbage_delete", Images.resourceCulture);
			}
		}

		internal static Bitmap Information
		{
			get
			{
				return (Bitmap)Images.ResourceManager.GetObject("Information", Images.resourceCulture);
			}
		}

		internal static Bitmap Internet
		{
			get
			{
				return (Bitmap)Images.ResourceManager.GetObject("Internet", Images.resourceCulture);
			}
		}

		internal static Bitmap Mail
		{
			get
			{
				return (Bitmap)Images.ResourceManager.GetObject("Mail", Images.resourceCulture);
			}
		}

		internal static Bitmap preview_content
		{
			get
			{
				return (Bitmap)Images.ResourceManager.GetObject("preview_content", Images.resourceCulture);
			}
		}

		internal static Bitmap Workstation
		{
			get
			{
				return (Bitmap)Images.ResourceManager.GetObject("Workstation", Images.resourceCulture);
			}
		}

		internal Images()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (Images.resourceMan == null)
				{
					Images.resourceMan = new ResourceManager("BraraRio.CtrlLib.Resources.Images", typeof(Images).Assembly);
				}
				return Images.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return Images.resourceCulture;
			}
			set
			{
				Images.resourceCulture = value;
			}
		}
	}
}
