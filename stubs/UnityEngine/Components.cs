// Stand-in for the Unity engine, which is not rebuilt here: the built-in components the scripts call.
// There is no renderer; they keep what a renderer, the audio mixer and the animator would read.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {
	public enum FFTWindow { Hamming }

	public class AudioSource : Behaviour {
		public float volume = 1f;
		public AudioClip clip;
		double playedAt;

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
			playedAt = Engine.now;
		}

		// The magnitude spectrum of the playing clip at the playback position, through the Hamming
		// window (the only one asked for); zeros when nothing plays.
		public float[] GetSpectrumData (int numSamples, int channel, FFTWindow window) {
			var spectrum = new float[numSamples];
			if (!isPlaying || clip == null)
				return spectrum;
			int n = numSamples * 2, start = (int) ((Engine.now - playedAt) * clip.frequency);
			var re = new double[n];
			var im = new double[n];
			for (int i = 0; i < n; i++)
				re[i] = clip.Sample (start + i, channel) * (0.54 - 0.46 * Math.Cos (2 * Math.PI * i / (n - 1)));
			Fft (re, im);
			for (int k = 0; k < numSamples; k++)
				spectrum[k] = (float) (Math.Sqrt (re[k] * re[k] + im[k] * im[k]) * 2 / n);
			return spectrum;
		}

		// In place, radix 2: the length is a power of two.
		static void Fft (double[] re, double[] im) {
			int n = re.Length;
			for (int i = 1, j = 0; i < n; i++) {
				int bit = n >> 1;
				for (; (j & bit) != 0; bit >>= 1)
					j ^= bit;
				j ^= bit;
				if (i < j) {
					(re[i], re[j]) = (re[j], re[i]);
					(im[i], im[j]) = (im[j], im[i]);
				}
			}
			for (int length = 2; length <= n; length <<= 1)
				for (int k = 0; k < length / 2; k++) {
					double angle = -2 * Math.PI * k / length, wr = Math.Cos (angle), wi = Math.Sin (angle);
					for (int i = 0; i < n; i += length) {
						int a = i + k, b = a + length / 2;
						double xr = re[b] * wr - im[b] * wi, xi = re[b] * wi + im[b] * wr;
						re[b] = re[a] - xr;
						im[b] = im[a] - xi;
						re[a] += xr;
						im[a] += xi;
					}
				}
		}
	}

	public class AudioClip : Object {
		float[] data = new float[0];
		internal Func<bool> ready = () => true;

		public int channels { get; private set; } = 1;
		public int frequency { get; private set; } = 44100;
		public bool isReadyToPlay => ready ();

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream) => new AudioClip { name = name, data = new float[lengthSamples * channels], channels = channels, frequency = frequency };

		public bool SetData (float[] data, int offsetSamples) {
			Array.Copy (data, 0, this.data, offsetSamples * channels, data.Length);
			return true;
		}

		internal float Sample (int index, int channel) => index * channels + channel < data.Length ? data[index * channels + channel] : 0f;
	}

	// Downloads its URL for real through HttpClient, so the machine's proxy setting applies; a device
	// that is offline downloads nothing. Audio is not decoded.
	public class WWW {
		readonly Task<byte[]> download;

		public WWW (string url) {
			download = Application.internetReachability == NetworkReachability.NotReachable
				? Task.FromException<byte[]> (new HttpRequestException ("The device is offline"))
				: new HttpClient ().GetByteArrayAsync (url);
		}

		public string error => download.IsFaulted ? download.Exception.InnerException.Message : null;

		public AudioClip GetAudioClip (bool threeD, bool stream) => new AudioClip { name = "Online Track", ready = () => download.IsCompletedSuccessfully };
	}

	public class Animator : Behaviour {
		public float speed = 1f;
		readonly Dictionary<string, bool> values = new Dictionary<string, bool> ();
		string state = "";

		public void SetTrigger (string name) => values[name] = true;

		public void ResetTrigger (string name) => values[name] = false;

		public bool GetBool (string name) => values.TryGetValue (name, out var value) && value;

		public void Play (string stateName) => state = stateName;

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) => new AnimatorStateInfo (state);
	}

	public struct AnimatorStateInfo {
		readonly string state;

		public AnimatorStateInfo (string state) {
			this.state = state;
		}

		public bool IsName (string name) => name == state;
	}

	public class SpriteRenderer : Component {
		public Color color = Color.white;
	}

	public class MeshRenderer : Component {
		Material own;

		// Each renderer gets its own material the first time it is asked for, as in Unity.
		public Material material => own ?? (own = new Material ());
	}

	public class Material : Object {
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color> ();

		public void SetColor (string name, Color color) => colors[name] = color;

		public Color GetColor (string name) => colors.TryGetValue (name, out var color) ? color : default;
	}

	public class ParticleSystem : Component {
		public Color startColor = Color.white;
	}
}
