using System.Collections.Generic;

namespace Equations4
{
    /// <summary>
    /// Named values of a structure, read and written by key.
    /// </summary>
    public interface IStructure
    {
        object this[string Key] { get; set; }
        bool ContainsKey(string Key);
        bool TryGetValue(string Key, out object Value);
    }

    /// <summary>
    /// Property access and method calls by name, as a calculation script does them.
    /// </summary>
    public interface IReflection
    {
        object GetProperty(TContext Context, string PropName);
        void SetProperty(TContext Context, string PropName, object value);
        object CallMethod(TContext Context, string MethodName, ExpressionList Params);
    }

    /// <summary>
    /// Everything an object shows, by name, e.g. in a tree view or for intellisense.
    /// </summary>
    public interface IContent
    {
        IEnumerable<KeyValuePair<string, object>> GetContent();
    }

    /// <summary>
    /// An object that keeps the results calculated for it.
    /// </summary>
    public interface IResultHolder
    {
        TStructure Results { get; }
    }

    /// <summary>
    /// A collection that a script indexes by an integer.
    /// </summary>
    public interface IMyList
    {
        object GetValue(int Index);
        void SetValue(int Index, object Value);
    }
}
