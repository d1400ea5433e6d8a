// Stand-in for Guifreaks.NavigationBar (not served by any registry here): an Outlook-style bar of
// bands. Each band shows a header button; clicking one raises ActiveBandChanging, which may
// cancel, and then shows that band's ClientArea while the other bands fold to their headers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Guifreaks.NavigationBar
{
    /// <summary>
    /// A NaviBar stacks its NaviBand children top to bottom. Each inactive band keeps only its
    /// 26-pixel header. The active band takes the bar's height less the other headers, but never
    /// less than one header, and only its ClientArea is shown.
    /// </summary>
    public enum NaviLayoutStyle
    {
        Office2007Silver
    }

    public class NaviBandEventArgs : EventArgs
    {
        public NaviBandEventArgs(NaviBand newActiveBand)
        {
            this.NewActiveBand = newActiveBand;
        }

        public NaviBand NewActiveBand { get; private set; }
        public bool Cancel { get; set; }
    }

    public delegate void NaviBandEventHandler(object sender, NaviBandEventArgs e);

    public class NaviBar : Panel, ISupportInitialize
    {
        private NaviBand activeBand;

        public NaviBar(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public event NaviBandEventHandler ActiveBandChanging;

        public NaviLayoutStyle LayoutStyle { get; set; }
        public bool ShowCollapseButton { get; set; }

        public NaviBand ActiveBand
        {
            get { return this.activeBand; }
            set
            {
                this.activeBand = value;
                this.PerformLayout();
            }
        }

        internal void RequestActiveBand(NaviBand band)
        {
            NaviBandEventArgs e = new NaviBandEventArgs(band);
            if (this.ActiveBandChanging != null)
            {
                this.ActiveBandChanging(this, e);
            }
            if (!e.Cancel)
            {
                this.ActiveBand = band;
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            int bands = this.Controls.Count;
            int y = 0;
            foreach (Control control in this.Controls)
            {
                NaviBand band = control as NaviBand;
                if (band == null)
                {
                    continue;
                }
                bool active = band == this.activeBand;
                int height = active ? Math.Max(NaviBand.HeaderHeight, this.ClientSize.Height - (bands - 1) * NaviBand.HeaderHeight) : NaviBand.HeaderHeight;
                band.SetBounds(0, y, this.ClientSize.Width, height);
                band.ClientArea.Visible = active;
                y += height;
            }
            base.OnLayout(levent);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            this.PerformLayout();
        }
    }

    public class NaviBand : Panel
    {
        internal const int HeaderHeight = 26;
        private readonly Button header = new Button();
        private Image smallImage;

        public NaviBand(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
            this.ClientArea = new Panel();
            this.ClientArea.Dock = DockStyle.Fill;
            this.header.Dock = DockStyle.Top;
            this.header.Height = HeaderHeight;
            this.header.ForeColor = Color.Black;
            this.header.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.header.Click += delegate
            {
                NaviBar bar = this.Parent as NaviBar;
                if (bar != null)
                {
                    bar.RequestActiveBand(this);
                }
            };
            this.Controls.Add(this.ClientArea);
            this.Controls.Add(this.header);
        }

        public Panel ClientArea { get; private set; }
        public Image LargeImage { get; set; }
        public NaviLayoutStyle LayoutStyle { get; set; }

        public Image SmallImage
        {
            get { return this.smallImage; }
            set
            {
                this.smallImage = value;
                this.header.Image = value;
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                this.header.Text = value;
            }
        }

        public void PerformClick()
        {
            this.header.PerformClick();
        }
    }
}
