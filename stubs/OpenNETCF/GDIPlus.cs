// Stand-in for OpenNETCF's GDI+ start-up and shut-down calls for Windows CE. On Mono, libgdiplus
// starts and ends itself, so start-up only answers Ok and shut-down does nothing. It is not
// OpenNETCF's code.
using System;

namespace OpenNETCF.GDIPlus
{
	public enum GpStatus { Ok = 0 }

	public class GdiplusStartupInput
	{
	}

	public struct GdiplusStartupOutput
	{
	}

	public static class NativeMethods
	{
		public static GpStatus GdiplusStartup(ref IntPtr token, GdiplusStartupInput input, ref GdiplusStartupOutput output)
		{
			return GpStatus.Ok;
		}

		public static void GdiplusShutdown(IntPtr token)
		{
		}
	}
}
