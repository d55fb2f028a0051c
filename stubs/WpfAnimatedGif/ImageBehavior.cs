// Stand-in for the WpfAnimatedGif package, a GIF animation renderer that NuGet does not serve here:
// the members that the result page uses. It shows the image as it is, without animating it.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WpfAnimatedGif
{
    public static class ImageBehavior
    {
        public static readonly DependencyProperty AnimatedSourceProperty = DependencyProperty.RegisterAttached(
            "AnimatedSource", typeof(ImageSource), typeof(ImageBehavior), new PropertyMetadata(null, AnimatedSourceChanged));

        private static readonly DependencyProperty AnimationControllerProperty = DependencyProperty.RegisterAttached(
            "AnimationController", typeof(ImageAnimationController), typeof(ImageBehavior));

        public static readonly RoutedEvent AnimationLoadedEvent = EventManager.RegisterRoutedEvent(
            "AnimationLoaded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ImageBehavior));

        public static ImageSource GetAnimatedSource(Image image) => (ImageSource)image.GetValue(AnimatedSourceProperty);

        public static void SetAnimatedSource(Image image, ImageSource value) => image.SetValue(AnimatedSourceProperty, value);

        public static void AddAnimationLoadedHandler(Image image, RoutedEventHandler handler) => image.AddHandler(AnimationLoadedEvent, handler);

        public static void RemoveAnimationLoadedHandler(Image image, RoutedEventHandler handler) => image.RemoveHandler(AnimationLoadedEvent, handler);

        /// <summary>
        /// Null until the image's source has been set.
        /// </summary>
        public static ImageAnimationController GetAnimationController(Image image) => (ImageAnimationController)image.GetValue(AnimationControllerProperty);

        private static void AnimatedSourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var image = (Image)sender;
            image.Source = (ImageSource)e.NewValue;
            image.SetValue(AnimationControllerProperty, new ImageAnimationController());
            image.RaiseEvent(new RoutedEventArgs(AnimationLoadedEvent, image));
        }
    }

    public class ImageAnimationController
    {
        /// <summary>
        /// The image is shown still, so there is nothing to start.
        /// </summary>
        public void Play()
        {
        }
    }
}
