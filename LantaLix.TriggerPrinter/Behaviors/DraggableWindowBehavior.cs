using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace LantaLix.TriggerPrinter.Behaviors
{
   public class DraggableWindowBehavior : Behavior<Window>
   {
        ///<summary>
        /// Called after the behavior is attached to an AssociatedObject.
        ///</summary>
        ///<remarks>
        /// Override this to hook up functionality to the AssociatedObject.
        ///</remarks>
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += OnLoaded;
        }

        ///<summary>
        /// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        ///</summary>
        ///<remarks>
        /// Override this to unhook functionality from the AssociatedObject.
        ///</remarks>
        protected override void OnDetaching()
        {
            Destruct();
            base.OnDetaching();
        }

        /// <summary>
        /// Runs on Loaded rather than on attach, so the window settings are applied once the window
        /// exists fully.
        /// </summary>
        private void Construct()
        {
            Window window = AssociatedObject;
            window.BorderThickness = new Thickness(1);
            window.ResizeMode = ResizeMode.NoResize;
            // With no window chrome there is no title bar to drag, so the mouse handler below
            // supplies dragging instead.
            window.WindowStyle = WindowStyle.None;
            window.MouseLeftButtonDown += OnMouseLeftButtonDown;
        }

         private void Destruct()
       {
           Window window = AssociatedObject;
           // The behavior may be detached before or without AssociatedObject, so nothing is
           // unhooked in that case.
           if (window == null)
               return;
            window.MouseLeftButtonDown -= OnMouseLeftButtonDown;
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs args)
        {
            // DragMove must be called while the left button is down, which this handler
            // guarantees.
            AssociatedObject.DragMove();
        }

        private void OnLoaded(object sender, RoutedEventArgs args)
        {
            Construct();
        }

    }
}
