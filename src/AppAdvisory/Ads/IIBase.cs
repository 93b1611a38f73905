namespace AppAdvisory.Ads {
    /// <summary>
    /// Base contract every ad plugin implements: initialization plus a display name.
    /// </summary>
    public interface IIBase {
		/// <summary>
		/// Initializes the plugin.
		/// </summary>
		void Init();
		
		/// <summary>
		/// Display name of this plugin.
		/// </summary>
		string Name();
	}
}
