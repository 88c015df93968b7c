using System;
using System.Collections.Generic;
using System.Linq;

namespace Equations4
{
    /// <summary>TEXT(text [; arguments]): a line of text in the report, translated to the language of the run (or its text of one per language).</summary>
    [Serializable]
    public class TText : VisualComponent
    {
        public ExpressionList Params;

        public TText(ExpressionList Params) { this.Params = Params; }

        public override IEnumerable<TOperation> Children { get { return Params; } }

        public override object GetResult(TContext Context)
        {
            if (Context.Report == null || Context.CallDepth > 0) return null;
            object[] Args = Context.LanguageArgs(Params.Evaluate(Context));
            string Text = Context.Translate(TRuntime.ToStr(Args[0]));
            if (Args.Length > 1) Text = string.Format(System.Globalization.CultureInfo.InvariantCulture, Text, Args.Skip(1).ToArray());
            Context.Report.Add(Context, "TText", Text);
            return null;
        }

        public override string CSStatement(TCSWriter W) { return ";"; }
    }

    /// <summary>IMG(name): an image of the calculation's library in the report.</summary>
    [Serializable]
    public class TImage : VisualComponent
    {
        public TSDFExpression Name;

        public TImage(TSDFExpression Name) { this.Name = Name; }

        public override IEnumerable<TOperation> Children { get { yield return Name; } }

        public override object GetResult(TContext Context)
        {
            if (Context.Report != null && Context.CallDepth == 0)
                Context.Report.Add(Context, "TImage", TRuntime.ToStr(Name.GetResult(Context)));
            return null;
        }

        public override string CSStatement(TCSWriter W) { return ";"; }
    }

    /// <summary>BLOCK(title) { ... }: statements whose report output stands under a heading, the title translated to the language of the run (or its title of one per language).</summary>
    [Serializable]
    public class TBlock : TCollapsibleBlock
    {
        public ExpressionList Title;
        public TInstructionList Body;

        public TBlock(ExpressionList Title, TInstructionList Body)
        {
            this.Title = Title;
            this.Body = Body;
        }

        public override IEnumerable<TOperation> Children { get { foreach (TSDFExpression T in Title ?? new ExpressionList()) yield return T; yield return Body; } }

        public override TInstructionList Instructions { get { return Body; } }
        protected override TSDFExpression Heading { get { return Title?.FirstOrDefault() ?? new StringLiteral(""); } }

        public override object GetResult(TContext Context)
        {
            Status = eBlockStatus.Running;
            bool Drawn = Context.Report != null && Context.CallDepth == 0;
            if (Drawn) Context.Report.BeginBlock(Context, Title == null || Title.Count == 0 ? "" : Context.Translate(TRuntime.ToStr(Context.LanguageArgs(Title.Evaluate(Context))[0])));
            if (Drawn && Collapsed) Context.Report.Collapsed++;
            try { Body.Run(Context); }
            finally
            {
                if (Drawn && Collapsed) Context.Report.Collapsed--;
                if (Drawn) Context.Report.EndBlock();
            }
            return null;
        }

        public override string CSStatement(TCSWriter W) { return "{\n" + Body.CS(W) + "\n}"; }
    }

    /// <summary>Whether the last run went through a block: the contents list the blocks it went through (Running), the report's fold buttons act on them (Ending), one state.</summary>
    public enum eBlockStatus { NotSet, Running, Ending = Running }

    /// <summary>
    /// A statement whose report output the reader may fold away under its heading (a BLOCK).
    /// Status tells whether the last run went through it.
    /// </summary>
    [Serializable]
    public abstract class TCollapsibleBlock : VisualComponent
    {
        /// <summary>Whether the report shows only the heading of the block.</summary>
        public bool Collapsed;
        public eBlockStatus Status;
        /// <summary>Where the report draws the block's fold button.</summary>
        public System.Drawing.RectangleF ButtonRect;

        public abstract TInstructionList Instructions { get; }

        /// <summary>The heading of the block; translated when drawn.</summary>
        protected abstract TSDFExpression Heading { get; }

        /// <summary>The heading in each language (the same expression: its text is translated when drawn).</summary>
        public TCaptions Caption { get { return new TCaptions(this); } }

        public struct TCaptions
        {
            readonly TCollapsibleBlock Block;
            public TCaptions(TCollapsibleBlock Block) { this.Block = Block; }
            public TSDFExpression this[int Language] { get { return Block.Heading; } }
        }
    }

    /// <summary>PAGEBREAK(): the report goes on on a new page.</summary>
    [Serializable]
    public class TPageBreak : VisualComponent
    {
        /// <summary>Whether the last layout broke the page here (its Y is then where).</summary>
        [NonSerialized] public bool Active;

        public override object GetResult(TContext Context)
        {
            if (Context.Report != null && Context.CallDepth == 0) Context.Report.AddPageBreak(Context);
            return null;
        }

        public override string CSStatement(TCSWriter W) { return ";"; }
    }
}
