// Stand-in for the Unity engine, not Unity's code: sprites, sound and their renderers. There is no art
// or sound here, so Resources.Load gives a blank placeholder named after its path.
namespace UnityEngine {
	public class Sprite : Object {
	}

	public class AudioClip : Object {
		// A placeholder clip lasts one second of game time.
		public float length = 1;
	}

	public static class Resources {
		public static T Load<T> (string path) where T : Object, new () {
			T asset = new T ();
			asset.name = path;
			return asset;
		}
	}

	public class Renderer : Behaviour {
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public int sortingOrder;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		float time;

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = clip != null;
			time = 0;
		}

		public void Stop () {
			isPlaying = false;
		}

		internal void Advance (float seconds) {
			time += seconds;
			if (isPlaying && !loop && time >= clip.length)
				isPlaying = false;
		}
	}
}
