// The player: does Unity's part of starting the game, then turns typed commands into the taps,
// keys and physics contacts a player makes, running frames of a fixed length.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// LoadLevel only records the scene name; the Frame call just below is what actually loads Splash,
// at the end of that frame.
Application.LoadLevel("Splash");
Engine.Frame();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
	string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 0) continue;
	// A bad command, such as "wait" with no number, prints "? " followed by the line and the error
	// message, and the loop goes on reading input.
	try
	{
		Play(w);
	}
	catch (Exception e)
	{
		Console.WriteLine("? " + line + ": " + e.Message);
	}
}

static GameObject Named(string name)
{
	return GameObject.Find(name) ?? throw new Exception("no active object named " + name);
}

static void Play(string[] w)
{
	switch (w[0])
	{
		// Wait runs round(seconds / 0.02) frames and skips the frame at the end of Play. So "wait
		// 1" runs 50 frames, while "wait 0.01" rounds 0.5 to even and runs none.
		case "wait":
			Engine.Wait(double.Parse(w[1]));
			return;
		case "click":
			// Takes the first active script whose type has a public method of that name, in the
			// order objects are listed.
			MonoBehaviour script = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>()
				.FirstOrDefault(b => b.GetType().GetMethod(w[1]) != null) ?? throw new Exception("no active script has " + w[1]);
			// An int parameter parses the third word; any other parameter gets event data pointing
			// at the object with that name.
			object[] args = script.GetType().GetMethod(w[1]).GetParameters()
				.Select(p => p.ParameterType == typeof(int) ? (object)int.Parse(w[2]) : new BaseEventData { selectedObject = Named(w[2]) }).ToArray();
			Button tapped = args.OfType<BaseEventData>().Select(e => e.selectedObject.GetComponent<Button>()).FirstOrDefault();
			// Refuses a tap on a non-interactable button; commands whose method takes only an int
			// never reach this check.
			if (tapped && !tapped.interactable) throw new Exception(w[2] + " is not interactable");
			Engine.Call(script, w[1], args);
			break;
		// Escape is the only known key; the key set is cleared at the end of each frame, so the
		// press lasts one frame.
		case "key" when w[1] == "escape":
			Engine.keys.Add(KeyCode.Escape);
			break;
		case "touch":
		case "leave":
			Engine.Contact(Named(w[1]), Named(w[2]), w[0] == "touch" ? "OnTriggerEnter" : "OnTriggerExit");
			break;
		case "hit":
			GameObject a = Named(w[1]), b = Named(w[2]);
			// Each side gets a Collision naming the other, with a single contact at the other's
			// position.
			Engine.Send(a, "OnCollisionEnter", new Collision { gameObject = b, contacts = new[] { new ContactPoint { point = b.transform.position } } });
			Engine.Send(b, "OnCollisionEnter", new Collision { gameObject = a, contacts = new[] { new ContactPoint { point = a.transform.position } } });
			break;
		case "turn":
			Named(w[1]).transform.eulerAngles = new Vector3(0, 0, float.Parse(w[2]));
			break;
		case "show":
			foreach (GameObject g in Engine.objects.Where(g => g.activeInHierarchy))
			{
				Text text = g.GetComponent<Text>();
				Image image = g.GetComponent<Image>();
				Button button = g.GetComponent<Button>();
				Console.WriteLine("  " + g.name + (text ? " \"" + text.text + "\"" : "") + (image && image.overrideSprite ? " sprite " + image.overrideSprite.name : "")
					+ (image && !image.enabled ? " hidden" : "")
					+ (image && image.rectTransform.sizeDelta.x != 0 ? " width " + (int)image.rectTransform.sizeDelta.x : "") + (button ? (button.interactable ? " on" : " off") : ""));
			}
			Console.WriteLine("  audio " + (AudioListener.pause ? "paused" : "on") + ", time scale " + Time.timeScale);
			Console.WriteLine("  saved: " + string.Join(", ", PlayerPrefs.saved.Select(p => p.Key + "=" + p.Value)));
			return;
		default:
			throw new Exception("unknown command");
	}
	// Every command except wait and show ends by running one frame.
	Engine.Frame();
}
