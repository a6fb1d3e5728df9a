/*
 * Reads all of Main.keres as one string and uses plain substring checks to set public static
 * flags, then opens at most one Windows Forms window. Only whether a phrase appears matters, not
 * where it appears or in what order. Button and window flags need "Using Window;" somewhere in the
 * text, and player flags need "Using Player;", because those two checks run first. The final
 * if/else chain starts the first form whose Create.window phrase matches, trying Form1 through
 * Form5 in that order.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Game_Dev_compilator_1._1
{
    public class Program
    {

        public static int Use_d = 0;
        public static int Use_w = 0;
        public static int Use_p = 0;
        public static int i = 0;
        public static int i2 = 0;
        public static int B = 0;
        public static int B1 = 0;
        public static int b_on = 0;
        public static int P = 0;
        public static int speed = 0;
        public static int C = 0;
        public static int W = 0;
        public static int W2 = 0;
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        private static void Main(string[] args) {
            // The relative path resolves against the current working directory, and a missing file
            // throws before any flag is set.
            using (StreamReader sReader = new StreamReader("Main.keres")) {
                string line;
                line = sReader.ReadToEnd();
			
				// Contains is case-sensitive, so "using window;" would not match.
				if (line.Contains("Using Window;")) {
					Use_w = 1;
				}

				if (line.Contains("Button[];")) {
					if (Use_w == 1) {
						b_on = 1;
					}
				}

				if (line.Contains("Button[1].load.new.window();")) {
					if (Use_w == 1) {
						B = 1;
					}
				}

				if (line.Contains("Button[2].exit.app();")) {
					if (Use_w == 1) {
						B1 = 1;
					}
				}

				if (line.Contains("Using Player;")) {
					Use_p = 1;
				}
				if (line.Contains("Player.controler(Standard);")) {
					if (Use_p == 1) {
						P = 1;
					}
				}
				// This check runs after the Standard one, so if both phrases are present P ends as
				// 2.
				if (line.Contains("Player.controler(Cursor);")) {
					if (Use_p == 1) {
						P = 2;
					}
				}
				if (line.Contains("Player.speed = 1;")) {
					if (Use_p == 1) {
						speed = 1;
					}
				}
				// If both speed phrases are present, speed ends as 2.
				if (line.Contains("Player.speed = 2;")) {
					if (Use_p == 1) {
						speed = 2;
					}
				}

				if (line.Contains("if (collider(Enemy)) new.window(lose);")) {
					if (Use_p == 1) {
						C = 1;
					}
				}
				if (line.Contains("else if (collider(Finish)) new.window(win);")) {
					if (Use_p == 1) {
						W = 1;
					}
				}
				if (line.Contains("else if (collider(Finish) + Keydown(load(Start.menu)));")) {
					if (Use_p == 1) {
						W2 = 1;
					}
				}

				// Once a phrase matches, the later branches are never tried. If Use_w is 0, the
				// matching branch opens nothing.
				if (line.Contains("Create.window();")) {
					if (Use_w == 1) {
						Application.EnableVisualStyles();
						Application.SetCompatibleTextRenderingDefault(false);
						// Application.Run blocks until the form closes, and then Main returns.
						Application.Run(new Form1());
					}
				}
				else {
					if (line.Contains("Create.window(Start.menu());")) {
						if (Use_w == 1) {
							Application.EnableVisualStyles();
							Application.SetCompatibleTextRenderingDefault(false);
							Application.Run(new Form2());
						}
					}
					else {
						if (line.Contains("Create.window(Start.menu(load.maze-map(1)));")) {
							if (Use_w == 1) {
								Application.EnableVisualStyles();
								Application.SetCompatibleTextRenderingDefault(false);
								Application.Run(new Form3());
							}
						}
						else {
							if (line.Contains("Create.window(Start.menu(load.maze-map(2)));")) {
								if (Use_w == 1) {
									Application.EnableVisualStyles();
									Application.SetCompatibleTextRenderingDefault(false);
									Application.Run(new Form4());
								}
							}
							else {
								if (line.Contains("Create.window(Start.menu(load.maze-map(3)));")) {
									if (Use_w == 1) {
										Application.EnableVisualStyles();
										Application.SetCompatibleTextRenderingDefault(false);
										Application.Run(new Form5());
									}
								}
							}
						}
					}
				}
			}
        }
    }
}
