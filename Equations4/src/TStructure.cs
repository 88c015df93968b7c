using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Equations4
{
    /// <summary>
    /// A named node of the data tree: values and child structures by key. A key added twice by
    /// AddChild holds a list of all the values added under it. Paths such as "CS.Material" or
    /// "Reinforcement.Bar[0].Material" go down through structures, other IStructure objects and
    /// lists.
    /// </summary>
    public class TStructure : Dictionary<string, object>, IStructure, IReflection, IContent
    {
        public string Key { get; set; }

        public TStructure(string Key) { this.Key = Key; }

        /// <summary>
        /// Reads or writes the value at Path. A missing step throws, unless CreatePath is set: then
        /// empty structures are made for the missing steps.
        /// </summary>
        public object this[string Path, bool CreatePath]
        {
            get
            {
                object Node = this;
                foreach (string Step in Path.Split('.'))
                    Node = GetStep(Node, Step, CreatePath, Path);
                return Node;
            }
            set
            {
                int LastDot = Path.LastIndexOf('.');
                object Parent = LastDot < 0 ? this : this[Path.Substring(0, LastDot), CreatePath];
                string Name = Path.Substring(LastDot + 1);
                if (!(Parent is IStructure))
                    throw new Exception($"Structure '{Key}' cannot set '{Path}' !");
                (Parent as IStructure)[Name] = value;
            }
        }

        /// <summary>
        /// One step of a path: "Name" or "Name[Index]". Index 0 of a single value is the value.
        /// </summary>
        static object GetStep(object Node, string Step, bool CreatePath, string Path)
        {
            int Index = -1;
            int Bracket = Step.IndexOf('[');
            if (Bracket >= 0)
            {
                Index = Convert.ToInt32(Step.Substring(Bracket + 1, Step.IndexOf(']') - Bracket - 1));
                Step = Step.Substring(0, Bracket);
            }
            IStructure S = Node as IStructure;
            object Value;
            if (S == null || !S.ContainsKey(Step) || !S.TryGetValue(Step, out Value))
            {
                if (!CreatePath || S == null)
                    throw new Exception($"Path '{Path}' does not exist, '{Step}' is missing !");
                Value = S[Step] = new TStructure(Step);
            }
            if (Index < 0)
                return Value;
            if (Value is IList List)
            {
                if (Index >= List.Count)
                    throw new Exception($"Path '{Path}': index {Index} is out of range !");
                return List[Index];
            }
            if (Index == 0)
                return Value;
            throw new Exception($"Path '{Path}': '{Step}' is not a list !");
        }

        public bool Contains(string Key) { return ContainsKey(Key); }

        /// <summary>The structure at Path, made with the missing steps where it does not exist.</summary>
        public TStructure CreatePath(string Path) { return (TStructure)this[Path, true]; }

        public bool ContainsPath(string Path)
        {
            try
            {
                object Node = this[Path, false];
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// A copy of the structure, with copies of the structures in it. A change made meanwhile
        /// by another thread makes it copy again.
        /// </summary>
        public TStructure Clone()
        {
            while (true)
            {
                try
                {
                    TStructure Copy = new TStructure(Key);
                    foreach (KeyValuePair<string, object> Item in this.ToArray())
                        Copy[Item.Key] = Item.Value is TStructure S ? S.Clone() : Item.Value;
                    return Copy;
                }
                catch (Exception E) when (E is InvalidOperationException || E is ArgumentException || E is IndexOutOfRangeException) { }
            }
        }

        public void AddChild(TStructure Child) { AddChild(Child.Key, Child); }

        /// <summary>
        /// The first value is stored as it is; a second one under the same key turns the entry into
        /// a list of both, and later ones are appended to that list.
        /// </summary>
        public void AddChild(string Key, object Value)
        {
            if (!TryGetValue(Key, out object Old))
                this[Key] = Value;
            else if (Old is List<object> List)
                List.Add(Value);
            else
                this[Key] = new List<object> { Old, Value };
        }

        public object GetProperty(TContext Context, string PropName)
        {
            if (TryGetValue(PropName, out object Value))
                return Value;
            throw new Exception($"Structure '{Key}' does not contain property '{PropName}' !");
        }

        public void SetProperty(TContext Context, string PropName, object value) { this[PropName] = value; }

        public object CallMethod(TContext Context, string MethodName, ExpressionList Params)
        {
            return CF.CallMethod(Context, MethodName, this, Params);
        }

        public IEnumerable<KeyValuePair<string, object>> GetContent() { return this; }
    }
}
