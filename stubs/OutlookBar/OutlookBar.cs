// Stand-in for the third-party OutlookStyleControls.OutlookBar control (not served): a small panel of stacked
// buttons; clicking one selects it and raises ButtonClick with that button. Only what the program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OutlookStyleControls
{
    #region OutlookBar

    public class OutlookBar : Control
    {
        #region Nested Types

        public class ButtonClickEventArgs : EventArgs
        {
            private OutlookBarButton _selectedButton;

            public ButtonClickEventArgs(OutlookBarButton button)
            {
                _selectedButton = button;
            }

            public OutlookBarButton SelectedButton
            {
                get { return _selectedButton; }
            }
        }

        public delegate void ButtonClickEventHandler(object sender, ButtonClickEventArgs e);

        #endregion

        #region Fields

        private OutlookBarButtons _buttons;
        private OutlookBarButton _selectedButton;
        private OutlookBarButton _hoverButton;
        private int _buttonHeight = 30;
        private readonly Color _buttonColor = Color.FromArgb(227, 239, 255);
        private readonly Color _selectedColor = Color.FromArgb(255, 213, 140);
        private readonly Color _hoverColor = Color.FromArgb(255, 244, 204);

        #endregion

        #region Events

        public event ButtonClickEventHandler ButtonClick;

        #endregion

        #region Constructor

        public OutlookBar()
        {
            _buttons = new OutlookBarButtons(this);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The buttons, top to bottom.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public OutlookBarButtons Buttons
        {
            get { return _buttons; }
        }

        [Browsable(false)]
        public OutlookBarButton SelectedButton
        {
            get { return _selectedButton; }
            set
            {
                _selectedButton = value;
                this.Invalidate();
            }
        }

        public int ButtonHeight
        {
            get { return _buttonHeight; }
            set
            {
                _buttonHeight = Math.Max(16, value);
                this.Invalidate();
            }
        }

        #endregion

        #region Methods

        protected virtual void OnButtonClick(ButtonClickEventArgs e)
        {
            ButtonClickEventHandler handler = this.ButtonClick;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private OutlookBarButton ButtonAt(Point location)
        {
            int top = 0;
            foreach (OutlookBarButton button in _buttons)
            {
                if (location.Y >= top && location.Y < top + _buttonHeight)
                {
                    return button;
                }
                top += _buttonHeight;
            }
            return null;
        }

        #endregion

        #region Overrides

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            OutlookBarButton button = this.ButtonAt(e.Location);
            if (button != _hoverButton)
            {
                _hoverButton = button;
                this.Cursor = button == null ? Cursors.Default : Cursors.Hand;
                this.Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hoverButton = null;
            this.Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            OutlookBarButton button = this.ButtonAt(e.Location);
            if (e.Button == MouseButtons.Left && button != null)
            {
                this.SelectedButton = button;
                this.OnButtonClick(new ButtonClickEventArgs(button));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int top = 0;
            foreach (OutlookBarButton button in _buttons)
            {
                Rectangle bounds = new Rectangle(0, top, this.Width - 1, _buttonHeight - 1);
                Color back = button == _selectedButton ? _selectedColor : (button == _hoverButton ? _hoverColor : _buttonColor);
                using (SolidBrush brush = new SolidBrush(back))
                {
                    g.FillRectangle(brush, bounds);
                }
                g.DrawRectangle(SystemPens.ControlDark, bounds);
                int textLeft = 6;
                if (button.Image != null)
                {
                    int size = Math.Min(button.Image.Height, _buttonHeight - 6);
                    g.DrawImage(button.Image, 6, top + (_buttonHeight - size) / 2, size, size);
                    textLeft += size + 6;
                }
                Rectangle textBounds = new Rectangle(textLeft, top, Math.Max(0, this.Width - textLeft - 4), _buttonHeight);
                TextRenderer.DrawText(g, button.Text, this.Font, textBounds, this.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                top += _buttonHeight;
            }
        }

        #endregion
    }

    #endregion

    #region OutlookBarButton

    public class OutlookBarButton
    {
        #region Fields

        private string _text;
        private Image _image;

        #endregion

        #region Constructors

        public OutlookBarButton(string text, Image image)
        {
            _text = text;
            _image = image;
        }

        #endregion

        #region Properties

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }

        #endregion
    }

    #endregion

    #region OutlookBarButtons

    public class OutlookBarButtons : CollectionBase
    {
        #region Fields

        private OutlookBar _owner;

        #endregion

        #region Constructor

        internal OutlookBarButtons(OutlookBar owner)
        {
            _owner = owner;
        }

        #endregion

        #region Properties

        public OutlookBarButton this[int index]
        {
            get { return (OutlookBarButton)this.List[index]; }
        }

        #endregion

        #region Methods

        public int Add(OutlookBarButton button)
        {
            int index = this.List.Add(button);
            _owner.Invalidate();
            return index;
        }

        public int IndexOf(OutlookBarButton button)
        {
            return this.List.IndexOf(button);
        }

        #endregion
    }

    #endregion
}
