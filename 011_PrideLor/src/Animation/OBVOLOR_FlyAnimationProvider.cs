/*
 * Makes an element slide in from the left while it fades in. RunAnimation starts two storyboards
 * one after the other and does not wait between them, so both run together for c_animationCoef
 * seconds. The fade targets Elem4Fly directly by object reference. The slide is a matrix path
 * animation on a new MatrixTransform. It finds that transform through a name registered in a fresh
 * name scope on View. Both Elem4Fly and View must be set before RunAnimation, because the geometry
 * step uses both without null checks.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace PrideLor.Animation
{
    public interface IXEP_FlyAnimationProvider
    {
        Control Elem4Fly { set; }
        UserControl View { set;}
        void RunAnimation();
    }

    internal class OBVOLOR_FlyAnimationProvider : IXEP_FlyAnimationProvider
    {
        private UserControl m_view;

        private Control m_elem4Fly;
        public Control Elem4Fly
        {
            get { return m_elem4Fly; }
            set { m_elem4Fly = value; }
        }

        public UserControl View
        {
            get { return m_view;}
            set { m_view = value; }
        }

        // ratio to change speed
        private const double c_animationCoef = 0.5;

        /// <summary>
        /// The fade comes first and the slide second, but both storyboards start at once. Each call
        /// builds new animations and a new transform, so calling it again restarts the effect from
        /// the left edge.
        /// </summary>
        public void RunAnimation()
        {
            DoFadeAnimation();
            DoGeometryAnimation();
        }

        private void DoGeometryAnimation()
        {
            var storybord = CreateStoryBoard();
            storybord?.Begin(m_view);
        }

        private void DoFadeAnimation()
        {
           
            // Opacity goes from 0 to 1 over the same half second that the slide uses, so the
            // element becomes fully opaque as it reaches its place.
            var animation1 = new DoubleAnimation
            {
                From = 0.0,
                To = 1.0,
                Duration = TimeSpan.FromSeconds(c_animationCoef)
            };
            Storyboard.SetTarget(animation1, m_elem4Fly);
            Storyboard.SetTargetProperty(animation1,
                new PropertyPath(UIElement.OpacityProperty));

            var animation = new Storyboard();
            animation.Children.Add(animation1);
            // Begin is called with no containing object. That works because the target is set by
            // reference rather than by name.
            animation.Begin();
        }

        private Storyboard CreateStoryBoard()
        {
            // Each call overwrites the view's name scope with an empty one. Registering
            // "ViewBoxMatrixTransform" again in the same scope would throw for a duplicate name.
            // This also replaces whatever name scope the view had before.
            NameScope.SetNameScope(m_view, new NameScope());
            var matrixTransform = new MatrixTransform();
            m_elem4Fly.RenderTransform = matrixTransform;
            // The name must be registered on m_view, because Begin(m_view) resolves SetTargetName
            // against the containing object's scope.
            m_view.RegisterName("ViewBoxMatrixTransform", matrixTransform);

            var pathAnimation = CreateMatrixPathAnimation(m_elem4Fly);
            Storyboard.SetTargetName(pathAnimation, "ViewBoxMatrixTransform");
            Storyboard.SetTargetProperty(pathAnimation, new PropertyPath(MatrixTransform.MatrixProperty));

            // Create a Storyboard to contain and apply the animation.
            var animation = new Storyboard();
            animation.Children.Add(pathAnimation);

            return animation;
        }

        private MatrixAnimationUsingPath CreateMatrixPathAnimation(System.Windows.Controls.Control viewBox)
        {
            var pathAnimation = new MatrixAnimationUsingPath();
            pathAnimation.PathGeometry = CreateAnimationPath();
            pathAnimation.Duration = TimeSpan.FromSeconds(c_animationCoef);
            // When the slide ends, the element's transform is replaced with an identity
            // MatrixTransform. This leaves the element at its laid-out position with no leftover
            // offset.
            pathAnimation.Completed += (o, e) =>
            {
                viewBox.RenderTransform = new MatrixTransform();
            };

            // The path runs along the x axis, so the tangent angle is zero and no rotation shows.
            pathAnimation.DoesRotateWithTangent = true;
            return pathAnimation;
        }

        private PathGeometry CreateAnimationPath()
        {
            var myPathGeometry = new PathGeometry();
            var myPathFigure = new PathFigure();
            // The path starts 750 units left of the element's position. There are |-750 / 25| = 30
            // steps of 25, so the points go -725, -700 and so on up to exactly 0. The element
            // therefore ends where layout put it.
            var animStartPoint = -750.0;
            myPathFigure.StartPoint = new Point(animStartPoint, 0.0);
            var segment = new PolyLineSegment();
            
            var divider = 25.0;
            var maxSegments = (int)System.Math.Abs(animStartPoint / divider);
            for (int i = 1; i <= maxSegments; i++)
            {
                animStartPoint += divider;
                segment.Points.Add(new Point(animStartPoint, 0.0));
            }

            myPathFigure.Segments.Add(segment);
            myPathGeometry.Figures.Add(myPathFigure);
            // Freezing makes the geometry read-only before the animation uses it.
            myPathGeometry.Freeze();

            return myPathGeometry;
        }
    }
}
