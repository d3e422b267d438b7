// The example: plays Unity's part for the game's scripts. It reads commands, one a line, runs frames,
// feeds keys and button clicks, and prints what the game shows (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// One frame's length in seconds; every Engine.Step is fed this, so "wait 0.5" runs 0.5 /
	/// (1/60) = 30 frames.
	/// </summary>
	public const float Frame = 1f / 60f;

	public static void Main()
	{
		// Makes the floats that Show joins into its text print with a dot whatever the machine's
		// locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Console.Write(Run(line));
			}
			catch (Exception e)
			{
				// A failing command only prints its message to standard error, and the loop goes
				// on. The inner exception is taken because MethodInfo.Invoke wraps what the called
				// method throws.
				Console.Error.WriteLine(line + ": " + (e.InnerException ?? e).Message);
			}
		}
	}

	// Runs one command; returns what it prints.
	public static string Run(string line)
	{
		// Splits into at most three words, so the third keeps the rest of the line, spaces
		// included. A blank line gives no words and does nothing.
		string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? "" : words[0])
		{
			case "wait":
				// Rounds to whole frames: "wait 1" gives 60 steps, while a time under half a frame
				// or a negative time runs none.
				for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Frame); i > 0; i--) Engine.Step(Frame);
				break;
			case "key":
				// The key is down for one Step and up for the next, since Step clears both input
				// sets at its end. A name that is not in KeyCode throws.
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
				Engine.Key(key, true);
				Engine.Step(Frame);
				Engine.Key(key, false);
				Engine.Step(Frame);
				break;
			case "click":
				Click(words[1], words.Length > 2 ? words[2] : null);
				break;
			case "prefs":
				PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
				break;
			case "show":
				return Show();
			case "":
				break;
			default:
				throw new ArgumentException("unknown command");
		}
		return "";
	}

	// What a UI button's On Click does: calls Class.Method on the active component of that class.
	private static void Click(string target, string arg)
	{
		string[] names = target.Split('.');
		// Takes the first enabled match in object order, comparing the class name without its
		// namespace; when there is none, First throws.
		MonoBehaviour component = Engine.Objects.Where(go => go.activeInHierarchy)
			.SelectMany(go => go.GetComponents<MonoBehaviour>())
			.First(c => c.enabled && c.GetType().Name == names[0]);
		// GetMethod without flags finds only public methods, so a private one gives null and then
		// a NullReferenceException.
		MethodInfo method = component.GetType().GetMethod(names[1]);
		object[] args = method.GetParameters().Select(p => Arg(p.ParameterType, arg)).ToArray();
		method.Invoke(component, args);
	}

	private static object Arg(Type type, string arg)
	{
		// An unknown name gives null here, and then a NullReferenceException.
		if (type == typeof(Button)) return GameObject.Find(arg).GetComponent<Button>();
		if (type == typeof(GameObject)) return GameObject.Find(arg);
		// Any other parameter type is parsed from the text, so "3" for an int gives 3.
		return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
	}

	public static string Show()
	{
		StringBuilder s = new StringBuilder();
		s.AppendLine("scene " + Engine.SceneName + ", timeScale " + Time.timeScale);
		s.AppendLine("game " + GlobalGameHandler.gameState + ", LevelNo " + GlobalGameHandler.LevelNo + ", success " + GlobalGameHandler.LevelSuccessFlag
			+ ", over " + GlobalGameHandler.LevelOverFlag + ", pause " + GlobalGameHandler.LevelPauseFlag + ", targets " + GlobalGameHandler.LevelTargetCount
			+ ", damage_player " + GlobalGameHandler.damage_player + ", WayCount " + Level2controller.WayCount + ", LevelOpen " + PlayerPrefs.GetInt("LevelOpen"));
		s.AppendLine("urls [" + string.Join(", ", Application.openedURLs) + "], quit " + Application.quitRequested);
		s.AppendLine("gizmo lines " + string.Join(" ", Gizmos.lines.Select(l => l.Key + "-" + l.Value)));
		foreach (GameObject go in Engine.Objects.Where(go => go.transform.parent == null)) Show(s, go, "");
		return s.ToString();
	}

	private static void Show(StringBuilder s, GameObject go, string indent)
	{
		// An inactive object hides its whole subtree from the listing.
		if (!go.activeSelf) return;
		s.Append(indent + go.name + " " + go.transform.position);
		Text text = go.GetComponent<Text>();
		Image image = go.GetComponent<Image>();
		Button button = go.GetComponent<Button>();
		Animation animation = go.GetComponent<Animation>();
		Renderer renderer = go.GetComponent<Renderer>();
		if (text != null) s.Append(" text \"" + text.text + "\"");
		if (image != null) s.Append(" fill " + image.fillAmount + " alpha " + image.color.a.ToString("0.00", CultureInfo.InvariantCulture));
		if (button != null) s.Append(" interactable " + button.interactable);
		if (animation != null) s.Append(" playing " + animation.playing);
		if (renderer != null && renderer.material != null) s.Append(" material " + renderer.material.name);
		s.AppendLine();
		for (int i = 0; i < go.transform.childCount; i++) Show(s, go.transform.GetChild(i).gameObject, indent + "  ");
	}
}
