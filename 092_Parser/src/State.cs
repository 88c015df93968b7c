/*
 * Holds the parse tables the shift-reduce parser runs on. Per-state action and goto maps are built
 * from flat key/value arrays, and a grammar rule is a left-hand nonterminal with its right-hand
 * symbols. PushdownPrefixState is the growable array stack used for the parser's state, value and
 * token-list stacks.
 */
using System;
using System.Collections.Generic;

namespace Parser
{
    public class State
    {
        internal int number;
        internal Dictionary<int, int> ParserTable;
        internal Dictionary<int, int> Goto;
        internal int defaultAction = 0;

        public State(int[] actions, int[] goToList)
            : this(actions)
        {
            this.Goto = new Dictionary<int, int>();
            for (int i = 0; i < goToList.Length; i += 2)
            {
                Goto.Add(goToList[i], goToList[i + 1]);
            }
        }

        /// <summary>
        /// The array alternates keys and values: {5, 12, 7, -3} maps token 5 to 12 and token 7 to
        /// -3. An odd length runs past the end of the array, and a repeated key makes
        /// Dictionary.Add throw.
        /// </summary>
        public State(int[] actions)
        {
            ParserTable = new Dictionary<int, int>();
            for (int i = 0; i < actions.Length; i += 2)
            {
                ParserTable.Add(actions[i], actions[i + 1]);
            }
        }

        /// <summary>
        /// A state built this way has a null ParserTable, so the parser takes its default action
        /// without reading lookahead.
        /// </summary>
        public State(int defaultAction)
        {
            this.defaultAction = defaultAction;
        }

        public State(int defaultAction, int[] goToList)
            : this(defaultAction)
        {
            this.Goto = new Dictionary<int, int>();
            for (int i = 0; i < goToList.Length; i += 2)
            {
                Goto.Add(goToList[i], goToList[i + 1]);
            }
        }
    }

    public class Rule
    {
        internal int LeftHandSide;
        internal int[] RightHandSide;

        public Rule(int left, int[] right)
        {
            LeftHandSide = left;
            RightHandSide = right;
        }
    }

    public class PushdownPrefixState<T>
    {
        /// <summary>
        /// Starts with room for eight entries and doubles when full; Pop clears the vacated slot so
        /// no reference stays behind.
        /// </summary>
        private T[] array = new T[8];
        private int tos = 0;

        /// <summary>
        /// Indexes from the bottom: 0 is the oldest entry and Depth-1 is the top.
        /// </summary>
        public T this[int index]
        {
            get { return array[index]; }
        }

        public int Depth
        {
            get { return tos; }
        }

        internal void Push(T value)
        {
            if (tos >= array.Length)
            {
                T[] larger = new T[array.Length * 2];
                Array.Copy(array, larger, tos);
                array = larger;
            }

            array[tos++] = value;
        }

        internal T Pop()
        {
            T t = array[--tos];
            array[tos] = default(T);
            return t;
        }

        internal T TopElement()
        {
            return array[tos - 1];
        }

        internal bool IsEmpty
        {
            get { return tos == 0; }
        }

        internal void Clear()
        {
            array = new T[8];
            tos = 0;
        }
    }
}
