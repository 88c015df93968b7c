namespace DraneNia.Kernel.Common.Models.Application
{
    /// <summary>
    /// input json of an application with the path it was read from
    /// </summary>
    public class ApplicationContext<TInput>
    {
        public ApplicationContext(TInput userSetting, string inputFileJsonPath)
        {
            UserSetting = userSetting;
            InputFileJsonPath = inputFileJsonPath;
        }

        public TInput UserSetting { get; set; }

        public string InputFileJsonPath { get; }
    }
}
