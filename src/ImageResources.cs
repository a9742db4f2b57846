using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

[DebuggerNonUserCode]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
internal sealed class ImageResources
{
	private static ResourceManager resourceManager;

	private static CultureInfo resourceCulture;

	internal ImageResources()
	{
	}

	internal static ResourceManager GetResourceManager()
	{
		if (resourceManager == null)
		{
			resourceManager = new ResourceManager(StringResolver.LookupString(1204616202), typeof(ImageResources).Assembly);
		}
		return resourceManager;
	}

	internal static CultureInfo GetCulture()
	{
		return resourceCulture;
	}

	internal static void SetCulture(CultureInfo culture)
	{
		resourceCulture = culture;
	}

	internal static Bitmap GetIconBitmap()
	{
		return (Bitmap)GetResourceManager().GetObject(StringResolver.LookupString(1204616213), resourceCulture);
	}

	internal static Bitmap GetImageBitmap()
	{
		return (Bitmap)GetResourceManager().GetObject(StringResolver.LookupString(1204616223), resourceCulture);
	}
}
