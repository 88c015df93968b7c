/*
 * Holds a storyboard and the view it plays in, and starts one on the other. RunAnimation passes
 * the view to Begin as the containing object, so target names in the storyboard are looked up in
 * that view. A null storyboard does nothing.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace PrideLor.Animation
{
    public interface IXEP_AnimationProvider
    {
        Storyboard Storyboard { get; set; }
        UserControl View { get; set; }
        void RunAnimation();
    }

    internal class OBVOLOR_AnimationProvider : IXEP_AnimationProvider
    {
        private UserControl m_view;
        public UserControl View
        {
            get { return m_view; }
            set { m_view = value; }
        }

        private Storyboard m_storyboard;
        public Storyboard Storyboard
        {
            get { return m_storyboard; }
            set { m_storyboard = value; }
        }

        public void RunAnimation()
        {
            m_storyboard?.Begin(m_view);
        }
    }
}
