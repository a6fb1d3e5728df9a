// The windows that Main.keres opens.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Game_Dev_compilator_1._1
{
	public class Form1 : Form
	{
	}

	public class Form2 : Form
	{
		public Button start = new Button { Text = "Start" };
		public Button exit = new Button { Text = "Exit", Top = 30 };

		public Form2() {
			Text = "Start menu";
			start.Click += (s, e) => Load_window();
			exit.Click += (s, e) => Application.Exit();
			// Flags are read once here, so a Program field changed after construction adds or
			// removes no button.
			if (Program.b_on == 1 && Program.B == 1) {
				Controls.Add(start);
			}
			if (Program.b_on == 1 && Program.B1 == 1) {
				Controls.Add(exit);
			}
		}

		/// <summary>
		/// Subclasses override this, and the base start button only opens an empty Form1.
		/// </summary>
		protected virtual void Load_window() {
			new Form1().Show();
		}
	}

	public class Form3 : Form2
	{
		string[] map;
		Point home;
		public Point at;
		int run; // 0 menu, 1 playing, 2 finished

		public Form3() : this("#########", "#P  #  F#", "#E# # ###", "#      ##", "#########") {
		}

		protected Form3(params string[] map) {
			this.map = map;
			int p = string.Concat(map).IndexOf('P');
			// Turns the flat index of 'P' into a cell, assuming rows of equal width: in Form3's
			// nine-wide map, index 10 gives (1, 1).
			home = new Point(p % map[0].Length, p / map[0].Length);
		}

		protected override void Load_window() {
			start.Visible = exit.Visible = false;
			at = home;
			run = 1;
			// Lets the form receive key events before the focused button does.
			KeyPreview = true;
			Invalidate();
		}

		void Step(int dx, int dy) {
			Invalidate();
			// Moves up to Program.speed cells, checking the next cell before each move, and stops
			// at a wall or once run leaves 1.
			for (int n = 0; n < Program.speed && run == 1 && map[at.Y + dy][at.X + dx] != '#'; n++) {
				at.Offset(dx, dy);
				char c = map[at.Y][at.X];
				// With C off, enemy cells are walkable; with it on, the player returns home and
				// the step ends.
				if (c == 'E' && Program.C == 1) {
					new Form1 { Text = "lose" }.Show();
					at = home;
					return;
				}
				if (c == 'F') {
					run = 2;
					if (Program.W == 1) {
						new Form1 { Text = "win" }.Show();
					}
				}
			}
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			// After a finish, any key returns to the menu; the following Step then does nothing
			// because run is 0.
			if (run == 2 && Program.W2 == 1) {
				run = 0;
				start.Visible = exit.Visible = true;
				Invalidate();
			}
			Keys k = e.KeyCode;
			if (Program.P == 1) {
				Step(k == Keys.Left ? -1 : k == Keys.Right ? 1 : 0, k == Keys.Up ? -1 : k == Keys.Down ? 1 : 0);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			// Pixels map to 25-pixel cells, and a vertical move happens only when the cursor is in
			// the player's column: a cursor at (200, 50), cell (8, 2), seen from (1, 1) steps
			// right.
			int dx = Math.Sign(e.X / 25 - at.X), dy = Math.Sign(e.Y / 25 - at.Y);
			if (Program.P == 2) {
				Step(dx, dx == 0 ? dy : 0);
			}
		}

		protected override void OnPaint(PaintEventArgs e) {
			// Nothing is drawn while run is 0, which leaves only the menu buttons.
			for (int y = 0; y < map.Length && run > 0; y++) {
				for (int x = 0; x < map[y].Length; x++) {
					char c = map[y][x];
					Brush b = at == new Point(x, y) ? Brushes.Blue : c == '#' ? Brushes.Black : c == 'E' ? Brushes.Red : c == 'F' ? Brushes.Green : Brushes.White;
					e.Graphics.FillRectangle(b, x * 25, y * 25, 25, 25);
				}
			}
		}
	}

	public class Form4 : Form3
	{
		public Form4() : base("#########", "#P#   #F#", "# # # E #", "#   #   #", "#########") {
		}
	}

	public class Form5 : Form3
	{
		public Form5() : base("#########", "#   #  F#", "# #   ###", "#P###E  #", "#########") {
		}
	}
}
