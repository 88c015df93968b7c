namespace User
{
	/// <summary>
	/// LanguageChanged event delegate
	/// </summary>
	public delegate void LanguageChangedDelegate(object sender, LanguageChangedEventArgs e);

	/// <summary>
	/// TEditboxClosed event delegate
	/// Close editboxes
	/// </summary>
	public delegate void TEditboxClosed(object sender, TEditboxClosedEventArgs e);
}
