/*
 * Holds one decoded Info name/value pair from the project-info XML.
 */
namespace XEP_ESAArchiveReader
{
    public class NordevanProjectInfo
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
