// Stand-in for the third-party MRG.Controls.UI.LoadingCircle control (not served): a "busy" circle of spokes drawn
// around the centre; while Active a timer turns the highlighted spoke. Only the members the program's designers set.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MRG.Controls.UI
{
    #region LoadingCircle

    public class LoadingCircle : Control
    {
        #region Nested Types

        public enum StylePresets
        {
            MacOSX,
            Firefox,
            IE7,
            Custom
        }

        #endregion

        #region Fields

        private Timer _timer;
        private bool _active;
        private Color _color = Color.DarkGray;
        private int _innerCircleRadius = 8;
        private int _outerCircleRadius = 10;
        private int _numberSpoke = 10;
        private int _spokeThickness = 4;
        private StylePresets _stylePreset = StylePresets.Custom;
        private int _progressValue;

        #endregion

        #region Constructor

        public LoadingCircle()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            _timer = new Timer();
            _timer.Interval = 100;
            _timer.Tick += this.Timer_Tick;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Whether the circle spins.
        /// </summary>
        [DefaultValue(false)]
        public bool Active
        {
            get { return _active; }
            set
            {
                _active = value;
                _timer.Enabled = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Colour of the highlighted spoke; the others fade from it.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                this.Invalidate();
            }
        }

        public int InnerCircleRadius
        {
            get { return _innerCircleRadius; }
            set
            {
                _innerCircleRadius = Math.Max(0, value);
                this.Invalidate();
            }
        }

        public int OuterCircleRadius
        {
            get { return _outerCircleRadius; }
            set
            {
                _outerCircleRadius = Math.Max(0, value);
                this.Invalidate();
            }
        }

        public int NumberSpoke
        {
            get { return _numberSpoke; }
            set
            {
                _numberSpoke = Math.Max(1, value);
                this.Invalidate();
            }
        }

        /// <summary>
        /// Milliseconds between two steps of the spin.
        /// </summary>
        public int RotationSpeed
        {
            get { return _timer.Interval; }
            set
            {
                if (value > 0)
                {
                    _timer.Interval = value;
                }
            }
        }

        public int SpokeThickness
        {
            get { return _spokeThickness; }
            set
            {
                _spokeThickness = Math.Max(1, value);
                this.Invalidate();
            }
        }

        /// <summary>
        /// A preset of spoke count, thickness and radii.
        /// </summary>
        public StylePresets StylePreset
        {
            get { return _stylePreset; }
            set
            {
                _stylePreset = value;
                switch (value)
                {
                    case StylePresets.MacOSX:
                        this.SetCircleAppearance(12, 2, 5, 11);
                        break;
                    case StylePresets.Firefox:
                        this.SetCircleAppearance(9, 4, 6, 7);
                        break;
                    case StylePresets.IE7:
                        this.SetCircleAppearance(24, 4, 7, 9);
                        break;
                }
            }
        }

        #endregion

        #region Methods

        private void SetCircleAppearance(int numberSpoke, int spokeThickness, int innerCircleRadius, int outerCircleRadius)
        {
            _numberSpoke = numberSpoke;
            _spokeThickness = spokeThickness;
            _innerCircleRadius = innerCircleRadius;
            _outerCircleRadius = outerCircleRadius;
            this.Invalidate();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            _progressValue = (_progressValue + 1) % _numberSpoke;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_numberSpoke <= 0)
            {
                return;
            }
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            PointF centre = new PointF(this.Width / 2f, this.Height / 2f);
            double step = 2 * Math.PI / _numberSpoke;
            for (int i = 0; i < _numberSpoke; i++)
            {
                // The spoke at _progressValue is the darkest, the ones behind it fade out.
                int age = (_progressValue - i + _numberSpoke) % _numberSpoke;
                int alpha = _active ? 255 - (age * 200 / _numberSpoke) : 60;
                double angle = i * step - Math.PI / 2;
                PointF inner = new PointF(centre.X + (float)(Math.Cos(angle) * _innerCircleRadius), centre.Y + (float)(Math.Sin(angle) * _innerCircleRadius));
                PointF outer = new PointF(centre.X + (float)(Math.Cos(angle) * _outerCircleRadius), centre.Y + (float)(Math.Sin(angle) * _outerCircleRadius));
                using (Pen pen = new Pen(Color.FromArgb(alpha, _color), _spokeThickness))
                {
                    pen.StartCap = LineCap.Round;
                    pen.EndCap = LineCap.Round;
                    g.DrawLine(pen, inner, outer);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timer.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }

    #endregion
}
