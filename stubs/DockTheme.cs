// PlainTheme: a plain stand-in theme for DockPanelSuite 3.x.
// The designer code of MainForm was written for DockPanelSuite 2.x, where a DockPanel took a
// DockPanelSkin. In 3.x a DockPanel needs a theme (ThemeBase) before it shows any content, and no
// theme package is served for 3.x, so this file supplies a small one: the library's own default
// parts where they work, plus a plain tab strip, a plain caption bar, a dock area splitter that
// can be dragged and an auto-hide strip that stays out of the way (the program uses no auto-hide).
// Use: dockPanel.Theme = new PlainTheme(skin); before any content is shown in the panel.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HART_viewer {
	public class PlainTheme : ThemeBase {

		public PlainTheme(DockPanelSkin skin) {
			Skin = skin ?? new DockPanelSkin();

			// A new DockPanel starts with the library's internal default theme: its factories
			// for the parts that need no drawing are reused here.
			DockPanelExtender defaults;
			using (DockPanel probe = new DockPanel()) {
				defaults = probe.Theme.Extender;
			}
			Extender.AutoHideWindowFactory = defaults.AutoHideWindowFactory;
			Extender.DockIndicatorFactory = defaults.DockIndicatorFactory;
			Extender.DockOutlineFactory = defaults.DockOutlineFactory;
			Extender.DockPaneFactory = defaults.DockPaneFactory;
			Extender.DockPaneSplitterControlFactory = defaults.DockPaneSplitterControlFactory;
			Extender.DockWindowFactory = defaults.DockWindowFactory;
			Extender.FloatWindowFactory = defaults.FloatWindowFactory;
			Extender.PaneIndicatorFactory = defaults.PaneIndicatorFactory;
			Extender.PanelIndicatorFactory = defaults.PanelIndicatorFactory;

			// The parts made by this theme.
			Extender.DockPaneStripFactory = new PlainStripFactory(this);
			Extender.DockPaneCaptionFactory = new PlainCaptionFactory(this);
			Extender.AutoHideStripFactory = new PlainAutoHideStripFactory();
			Extender.WindowSplitterControlFactory = new PlainWindowSplitterFactory();
		}

		// Font and colours of the skin the designer builds, with system ones where a part is missing.
		internal Font TabFont {
			get {
				if (Skin.DockPaneStripSkin != null && Skin.DockPaneStripSkin.TextFont != null) {
					return Skin.DockPaneStripSkin.TextFont;
				}
				return Control.DefaultFont;
			}
		}

		internal DockPaneStripGradient StripColors(DockPane.AppearanceStyle appearance) {
			if (Skin.DockPaneStripSkin == null) {
				return null;
			}
			if (appearance == DockPane.AppearanceStyle.Document) {
				return Skin.DockPaneStripSkin.DocumentGradient;
			}
			return Skin.DockPaneStripSkin.ToolWindowGradient;
		}

		internal static Color Pick(DockPanelGradient gradient, Color fallback) {
			if (gradient == null || gradient.StartColor.IsEmpty) {
				return fallback;
			}
			return gradient.StartColor;
		}

		internal static Color PickText(TabGradient gradient, Color fallback) {
			if (gradient == null || gradient.TextColor.IsEmpty || gradient.TextColor.A == 0) {
				return fallback;
			}
			return gradient.TextColor;
		}

		// Tab strip: one tab per content with its TabText, the active one highlighted.
		class PlainStripFactory : DockPanelExtender.IDockPaneStripFactory {
			PlainTheme theme;

			public PlainStripFactory(PlainTheme theme) {
				this.theme = theme;
			}

			public DockPaneStripBase CreateDockPaneStrip(DockPane pane) {
				return new PlainStrip(pane, theme);
			}
		}

		class PlainStrip : DockPaneStripBase {
			const int TabPadding = 8;		// space left and right of a tab's text
			const int TabGap = 2;			// space between tabs and before the first tab
			PlainTheme theme;

			public PlainStrip(DockPane pane, PlainTheme theme) : base(pane) {
				this.theme = theme;
				SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint |
					ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
				Font = theme.TabFont;
			}

			bool IsDocument {
				get { return Appearance == DockPane.AppearanceStyle.Document; }
			}

			protected override int MeasureHeight() {
				// A single tool window shows its name in the caption bar: no strip then.
				if (!IsDocument && Tabs.Count <= 1) {
					return 0;
				}
				return Font.Height + 8;
			}

			// Lays the tabs out from the left. When they do not fit, all get narrower,
			// so every tab stays visible.
			void LayoutTabs() {
				int count = Tabs.Count;
				if (count == 0) {
					return;
				}
				int[] widths = new int[count];
				int total = 0;
				for (int i = 0; i < count; i++) {
					widths[i] = TextRenderer.MeasureText(TabText(i), Font).Width + 2 * TabPadding;
					total += widths[i] + TabGap;
				}
				int room = ClientSize.Width - TabGap;
				int x = TabGap;
				for (int i = 0; i < count; i++) {
					int w = widths[i];
					if (total > room && room > 0) {
						w = Math.Max(1, widths[i] * room / total);
					}
					int top = IsDocument ? 2 : 0;
					Tabs[i].Rectangle = new Rectangle(x, top, w, Math.Max(1, ClientSize.Height - 2));
					x += w + TabGap;
				}
			}

			string TabText(int index) {
				return Tabs[index].Content.DockHandler.TabText ?? "";
			}

			Rectangle TabRect(int index) {
				LayoutTabs();
				if (index < 0 || index >= Tabs.Count || !Tabs[index].Rectangle.HasValue) {
					return Rectangle.Empty;
				}
				return Tabs[index].Rectangle.Value;
			}

			protected override int HitTest(Point point) {
				LayoutTabs();
				for (int i = 0; i < Tabs.Count; i++) {
					if (Tabs[i].Rectangle.HasValue && Tabs[i].Rectangle.Value.Contains(point)) {
						return i;
					}
				}
				return -1;
			}

			protected override void EnsureTabVisible(IDockContent content) {
				// Every tab is always visible (see LayoutTabs): only a repaint is needed.
				Invalidate();
			}

			protected override Rectangle GetTabBounds(Tab tab) {
				return TabRect(Tabs.IndexOf(tab));
			}

			public override GraphicsPath GetOutline(int index) {
				GraphicsPath path = new GraphicsPath();
				Rectangle tab = TabRect(index);
				if (!tab.IsEmpty) {
					path.AddRectangle(RectangleToScreen(tab));
				}
				path.AddRectangle(DockPane.RectangleToScreen(DockPane.DisplayingRectangle));
				return path;
			}

			protected override void OnRefreshChanges() {
				Invalidate();
			}

			protected override void OnPaint(PaintEventArgs e) {
				DockPaneStripGradient colors = theme.StripColors(Appearance);
				TabGradient activeColors = colors == null ? null : colors.ActiveTabGradient;
				TabGradient inactiveColors = colors == null ? null : colors.InactiveTabGradient;
				Color back = Pick(colors == null ? null : colors.DockStripGradient, SystemColors.Control);
				Color activeBack = Pick(activeColors, SystemColors.ControlLightLight);
				Color inactiveBack = Pick(inactiveColors, back);
				Color activeText = PickText(activeColors, SystemColors.ControlText);
				Color inactiveText = PickText(inactiveColors, SystemColors.ControlDarkDark);

				Graphics g = e.Graphics;
				using (SolidBrush brush = new SolidBrush(back)) {
					g.FillRectangle(brush, ClientRectangle);
				}
				LayoutTabs();
				// A line along the pane's edge, which the active tab opens into.
				int edge = IsDocument ? ClientSize.Height - 1 : 0;
				g.DrawLine(SystemPens.ControlDark, 0, edge, ClientSize.Width, edge);

				for (int i = 0; i < Tabs.Count; i++) {
					if (!Tabs[i].Rectangle.HasValue) {
						continue;
					}
					Rectangle r = Tabs[i].Rectangle.Value;
					bool active = Tabs[i].Content == DockPane.ActiveContent;
					using (SolidBrush brush = new SolidBrush(active ? activeBack : inactiveBack)) {
						g.FillRectangle(brush, r);
					}
					if (active || IsDocument) {
						g.DrawRectangle(active ? SystemPens.ControlDarkDark : SystemPens.ControlDark,
							r.X, r.Y, r.Width - 1, r.Height - 1);
					}
					if (active) {
						// Open the active tab into the pane it belongs to, and mark it with a
						// bar in the highlight colour on its outer edge.
						using (Pen pen = new Pen(activeBack)) {
							int y = IsDocument ? r.Bottom - 1 : r.Top;
							g.DrawLine(pen, r.Left + 1, y, r.Right - 2, y);
						}
						int bar = IsDocument ? r.Top : r.Bottom - 3;
						g.FillRectangle(SystemBrushes.Highlight, r.Left, bar, r.Width, 3);
					}
					TextRenderer.DrawText(g, TabText(i), Font, r, active ? activeText : inactiveText,
						TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter |
						TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
				}
			}
		}

		// Caption bar of a tool window pane: the active content's TabText.
		class PlainCaptionFactory : DockPanelExtender.IDockPaneCaptionFactory {
			PlainTheme theme;

			public PlainCaptionFactory(PlainTheme theme) {
				this.theme = theme;
			}

			public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) {
				return new PlainCaption(pane, theme);
			}
		}

		class PlainCaption : DockPaneCaptionBase {
			PlainTheme theme;

			public PlainCaption(DockPane pane, PlainTheme theme) : base(pane) {
				this.theme = theme;
				SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint |
					ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
				Font = theme.TabFont;
			}

			protected override int MeasureHeight() {
				return Font.Height + 6;
			}

			protected override void OnRefreshChanges() {
				Invalidate();
			}

			protected override void OnPaint(PaintEventArgs e) {
				DockPaneStripToolWindowGradient colors = null;
				if (theme.Skin.DockPaneStripSkin != null) {
					colors = theme.Skin.DockPaneStripSkin.ToolWindowGradient;
				}
				bool active = DockPane.IsActivated;
				TabGradient caption = null;
				if (colors != null) {
					caption = active ? colors.ActiveCaptionGradient : colors.InactiveCaptionGradient;
				}
				Color back = Pick(caption, active ? SystemColors.ActiveCaption : SystemColors.InactiveCaption);
				Color text = PickText(caption, active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText);

				using (SolidBrush brush = new SolidBrush(back)) {
					e.Graphics.FillRectangle(brush, ClientRectangle);
				}
				e.Graphics.DrawLine(SystemPens.ControlDark, 0, ClientSize.Height - 1, ClientSize.Width, ClientSize.Height - 1);
				Rectangle r = ClientRectangle;
				r.Inflate(-4, 0);
				TextRenderer.DrawText(e.Graphics, DockPane.CaptionText ?? "", Font, r, text,
					TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine |
					TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			}
		}

		// Splitter between a dock area (left, top, bottom...) and the rest of the panel. The
		// library's default one has zero size and never starts a drag, so the dock areas could
		// not be resized.
		class PlainWindowSplitterFactory : DockPanelExtender.IWindowSplitterControlFactory {
			public SplitterBase CreateSplitterControl(ISplitterHost host) {
				return new PlainWindowSplitter(host);
			}
		}

		class PlainWindowSplitter : SplitterBase {
			ISplitterHost host;

			public PlainWindowSplitter(ISplitterHost host) {
				this.host = host;
			}

			// The base size is zero, which leaves nothing to grab; the dock window keeps
			// Measures.SplitterSize free for the splitter.
			protected override int SplitterSize {
				get {
					Measures measures = host.DockPanel.Theme.Measures;
					return host.IsDockWindow ? measures.SplitterSize : measures.AutoHideSplitterSize;
				}
			}

			protected override void StartDrag() {
				if (Parent != null) {
					host.DockPanel.BeginDrag(host, Parent.RectangleToScreen(Bounds));
				}
			}
		}

		// Auto-hide strip. The library sizes it to the whole DockPanel, on top of the dock windows,
		// and cuts it down with a Region; under Mono it then paints over every docked tool window.
		// The program uses no auto-hide states, so this one keeps itself at zero size.
		class PlainAutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory {
			public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) {
				return new PlainAutoHideStrip(panel);
			}
		}

		class PlainAutoHideStrip : AutoHideStripBase {
			public PlainAutoHideStrip(DockPanel panel) : base(panel) {
			}

			protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) {
				base.SetBoundsCore(x, y, 0, 0, specified);
			}

			protected override int MeasureHeight() {
				return 0;
			}

			protected override Rectangle GetTabBounds(Tab tab) {
				return Rectangle.Empty;
			}

			protected override IDockContent HitTest(Point point) {
				return null;
			}
		}
	}
}
