/*
 * Each test resets Program's public fields, writes a script to Main.keres and runs the program's
 * entry point, then opens a menu or maze form and drives it by invoking its protected handlers
 * through reflection, judging outcomes by the most recently opened form.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Game_Dev_compilator_1._1;
using Xunit;
using static Game_Dev_compilator_1._1.Program;

public class Tests
{
	static string Lines = File.ReadAllText("../../../../src/Main.keres").Replace("Create", "");

	static void Run(string script) {
		foreach (var field in typeof(Program).GetFields()) {
			// Every public field is set to an int 0, so each run starts with all flags off.
			field.SetValue(null, 0);
		}
		File.WriteAllText("Main.keres", script);
		typeof(Program).Assembly.EntryPoint.Invoke(null, new object[] { null });
	}

	static Form Last() => Application.OpenForms[Application.OpenForms.Count - 1];

	static Form2 Play(Type type) {
		Run(Lines);
		var maze = (Form2)Activator.CreateInstance(type);
		maze.Show();
		maze.start.PerformClick();
		return maze;
	}

	static void Send(Form maze, string name, EventArgs e) => typeof(Form3).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(maze, new object[] { e });

	static void Press(Form maze, string path) {
		foreach (char c in path) {
			// Keys.Left, Up, Right and Down are consecutive values, so L, U, R and D map to those
			// arrows.
			Send(maze, "OnKeyDown", new KeyEventArgs(Keys.Left + "LURD".IndexOf(c)));
		}
	}

	[Fact]
	public void Script_lines_set_flags() {
		Run(Lines);
		Assert.Equal(8, b_on + B + B1 + P + speed + C + W + W2);
		Run(Lines.Replace("Using Window;", ""));
		Assert.Equal(0, b_on + B + B1);
	}

	[Fact]
	public void Menu_start_opens_window_exit_closes_all() {
		var menu = Play(typeof(Form2));
		Assert.IsType<Form1>(Last());
		Assert.Equal(2, menu.Controls.Count);
		menu.exit.PerformClick();
		Assert.Empty(Application.OpenForms);
	}

	[Theory]
	[InlineData(typeof(Form3), "RRDDRRUURR")]
	[InlineData(typeof(Form4), "DDRRUURRDDRRUU")]
	[InlineData(typeof(Form5), "UURRDRRURR")]
	public void Maze_won_by_keys_then_menu(Type type, string path) {
		var maze = Play(type);
		Press(maze, path);
		Assert.Equal("win", Last().Text);
		Press(maze, "L");
		Assert.True(maze.start.Visible);
	}

	[Fact]
	public void Maze_rules() {
		var maze = (Form3)Play(typeof(Form3));
		Press(maze, "D");
		Assert.Equal("lose", Last().Text);
		Run(Lines.Replace("Standard", "Cursor").Replace("= 1", "= 2"));
		for (int i = 0; i < 2; i++) {
			// From home (1, 1), the cursor's cell (8, 2) pulls the player right until the wall at
			// x 4, so x stays 3 on the second call.
			Send(maze, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 200, 50, 0));
			Assert.Equal(3, maze.at.X);
		}
	}
}
