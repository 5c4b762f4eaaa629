/*
 * Spins nine ellipses of falling opacity around a ring while the control is visible. It can also
 * switch the application-wide mouse cursor to the wait cursor during that time. Visibility changes
 * call Start and Stop, and Unloaded also calls Stop. Start attaches the tick handler and Stop
 * detaches it, so each Start needs a matching Stop. The ring layout is set once on Loaded, and the
 * motion comes only from rotating the whole canvas.
 */
using System;
using System.Windows;
using System.Windows.Threading;
 
namespace SharedControls.SecondaryControls
{
	public partial class CircularProgressBar : System.Windows.Controls.UserControl
	{
        private readonly DispatcherTimer animationTimer;
        /// <summary>
        /// Read only in Start. m_mouseChanged records whether this instance set the cursor, so Stop
        /// resets it only in that case, even if ChangeMouse changes while the spinner is visible.
        /// </summary>
        public bool ChangeMouse = true;
        private bool m_mouseChanged;

		public CircularProgressBar()
		{
			// Required to initialize variables
			InitializeComponent();
			// At ContextIdle priority, ticks run after layout and input work; each tick is 75 ms
			// apart.
			this.animationTimer = new DispatcherTimer(DispatcherPriority.ContextIdle, Dispatcher);
			this.animationTimer.Interval = new TimeSpan(0, 0, 0, 0, 75);
		}

        private void Start()
        {
            if(ChangeMouse)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                m_mouseChanged = true;
            }
            this.animationTimer.Tick += this.HandleAnimationTick;
            this.animationTimer.Start();
        }

        private void Stop()
        {
            this.animationTimer.Stop();

            if (m_mouseChanged)
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
                m_mouseChanged = false;
            }

            this.animationTimer.Tick -= this.HandleAnimationTick;
        }

        private void HandleAnimationTick(object sender, EventArgs e)
        {
			// 36 degrees is one ellipse step (360/10), so each tick shifts the ring by one slot,
			// and a full turn takes 10 ticks, or 750 ms.
			SpinnerRotate.Angle = (SpinnerRotate.Angle + 36) % 360;
        }

        void HandleLoaded(object sender, RoutedEventArgs e)
        {
			const double offset = Math.PI;
            // Ten slots around the circle but only nine ellipses, so one slot after C8 stays
            // empty.
            const double step = Math.PI*2/10.0;

            SetPosition(C0, offset, 0.0, step);
            SetPosition(C1, offset, 1.0, step);
            SetPosition(C2, offset, 2.0, step);
            SetPosition(C3, offset, 3.0, step);
            SetPosition(C4, offset, 4.0, step);
            SetPosition(C5, offset, 5.0, step);
            SetPosition(C6, offset, 6.0, step);
            SetPosition(C7, offset, 7.0, step);
            SetPosition(C8, offset, 8.0, step);
        }

        private void SetPosition(System.Windows.Shapes.Ellipse ellipse, double offset, double posOffSet, double step)
        {
			// The centre is at (50,50) with radius 50, so positions span 0 to 100 and a 20-wide
			// ellipse fits the 120 canvas. With offset π, C0 gets left 50 and top 0, at top
			// centre, and later ellipses move left because sin(π+θ) = −sin θ.
			ellipse.SetValue(System.Windows.Controls.Canvas.LeftProperty, 50+Math.Sin(offset + posOffSet*step)*50);
			ellipse.SetValue(System.Windows.Controls.Canvas.TopProperty, 50+Math.Cos(offset + posOffSet*step)*50);
        }

        void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            this.Stop();
        }

        
        void HandleVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                this.Start();
            }
            else
            {
                this.Stop();
            }
        }
	}
}
