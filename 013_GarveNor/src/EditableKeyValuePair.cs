/*
 * Pairs a key that is fixed at construction with a value that can be replaced afterwards.
 */
namespace GarveNor
{
    public class EditableKeyValuePair<TKey, TValue>
    {
        public EditableKeyValuePair(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; }

        public TValue Value { get; set; }
    }
}
