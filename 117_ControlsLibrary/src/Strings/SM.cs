namespace ControlsLibrary
{
    /// <summary>
    /// StringsMan: the messages of the library's components by key.
    /// </summary>
    public static class SM
    {
        public static string Get(string Key)
        {
            try
            {
                // A literal \n in a resource becomes a line break; an unknown key lands in the catch.
                return Strings.Messages.ResourceManager.GetString(Key).Replace("\\n", "\n");
            }
            catch
            {
                return "Identifier '" + Key + "' not found";
            }
        }
    }
}
