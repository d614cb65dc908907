/// <summary>
/// Lazily creates one ResourceManager over this assembly and loads a single Bitmap from it, using a
/// culture that callers can set through SetCulture. Both the base name and the resource key come
/// from StringLookup.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCode]
internal sealed class ImageResources
{
	private static global::System.Resources.ResourceManager resourceManager;

	private static global::System.Globalization.CultureInfo resourceCulture;

	internal ImageResources()
	{
	}

	internal static global::System.Resources.ResourceManager GetResourceManager()
	{
		if (resourceManager == null)
		{
			resourceManager = new global::System.Resources.ResourceManager(StringLookup.Get(-573505887), typeof(ImageResources).Assembly);
		}
		return resourceManager;
	}

	internal static global::System.Globalization.CultureInfo GetCulture()
	{
		return resourceCulture;
	}

	internal static void SetCulture(global::System.Globalization.CultureInfo culture)
	{
		resourceCulture = culture;
	}

	internal static global::System.Drawing.Bitmap GetBitmap()
	{
		// While resourceCulture is still null, ResourceManager falls back to the current UI
		// culture; a missing resource returns null, which the cast passes through.
		return (global::System.Drawing.Bitmap)GetResourceManager().GetObject(StringLookup.Get(-573505862), resourceCulture);
	}
}
