// Stand-in for OpenNETCF's GDI+ start-up call for Windows CE. On Mono, libgdiplus starts itself,
// so the call only answers Ok. It is not OpenNETCF's code.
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
	}
}
