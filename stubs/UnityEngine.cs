// Stands in for the Unity engine: the members the scripts call, and the player's life cycle that runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    //###########
    //## Scene ##
    //###########
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// This is only a null check. Unity's bool conversion also gives false for a destroyed
        /// object, so an object passed to Destroy still tests true in this stub.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        /// <summary>
        /// Removes the object at once and accepts only a GameObject, since casting a component
        /// fails. Unity defers destruction to the end of the frame and can also destroy single
        /// components.
        /// </summary>
        public static void Destroy(Object o)
        {
            GameObject.scene.Remove((GameObject)o);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.scene.Where(go => go.activeSelf).SelectMany(go => go.components.OfType<T>()).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject   gameObject;
        public Transform    transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool   awoken;
        internal bool   started;

        internal object Call(string method)
        {
            MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return info != null ? info.Invoke(this, null) : null;
        }
    }

    public class Transform : Component
    {
        public Transform    parent;
        public Quaternion   rotation;
    }

    public class GameObject : Object
    {
        internal static List<GameObject>    scene = new List<GameObject>();
        internal List<Component>            components = new List<Component>();
        public Transform                    transform;
        public bool                         activeSelf { get; private set; } = true;
        public GameObject                   gameObject { get { return this; } }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (activeSelf)
            {
                Awake(component);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                components.ToList().ForEach(Awake);
            }
        }

        static void Awake(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null && !behaviour.awoken)
            {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }
        }
    }

    //############
    //## Player ##
    //############
    public static class Player
    {
        static List<IEnumerator> routines = new List<IEnumerator>();

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour.enabled && !behaviour.started)
                {
                    behaviour.started = true;
                    IEnumerator routine = behaviour.Call("Start") as IEnumerator;
                    if (routine != null && routine.MoveNext())
                    {
                        routines.Add(routine);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour.enabled)
                {
                    behaviour.Call("Update");
                }
            }
            foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>())
            {
                source.playTime -= deltaTime;
            }
            Application.Answer();
            routines.RemoveAll(routine => (routine.Current as AsyncOperation)?.isDone != false && !routine.MoveNext());
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void LogWarning(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so AddComponent never adds the required component here as Unity
        /// does, and callers add it themselves first.
        /// </summary>
        public RequireComponent(Type type)
        {
        }
    }

    public struct Quaternion
    {
    }

    public struct Color32
    {
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    //###########
    //## Sound ##
    //###########
    public static class Resources
    {
        public static Object[] LoadAll(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path);
            if (!Directory.Exists(dir))
            {
                return new Object[0];
            }
            return Directory.GetFiles(dir, "*.wav").Select(file =>
            {
                byte[] wav = File.ReadAllBytes(file);
                return new AudioClip { name = Path.GetFileNameWithoutExtension(file), length = BitConverter.ToInt32(wav, 40) / (float)BitConverter.ToInt32(wav, 28) };
            }).ToArray();
        }
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip    clip;
        public bool         loop;
        public bool         mute;
        public float        pitch = 1;
        public float        volume = 1;
        internal float      playTime;
        public bool         isPlaying { get { return playTime > 0; } }

        public void Play()
        {
            playTime = loop ? float.PositiveInfinity : clip.length;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            playTime = oneShot.length;
        }

        public void Stop()
        {
            playTime = 0;
        }
    }

    //############
    //## WebCam ##
    //############
    public enum UserAuthorization
    {
        WebCam = 1,
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static bool              authorized = true;
        static bool                     granted;
        static List<AsyncOperation>     requests = new List<AsyncOperation>();

        /// <summary>
        /// No prompt is shown here, where Unity asks the user. Every pending request is marked done
        /// during the next Player.Frame, and the grant then follows the public authorized flag.
        /// </summary>
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
        {
            AsyncOperation request = new AsyncOperation();
            requests.Add(request);
            return request;
        }

        public static bool HasUserAuthorization(UserAuthorization mode)
        {
            return granted;
        }

        internal static void Answer()
        {
            granted = requests.Count > 0 ? authorized : granted;
            requests.ForEach(request => request.isDone = true);
            requests.Clear();
        }
    }

    public struct WebCamDevice
    {
        public string name { get; internal set; }
    }

    public class WebCamTexture : Texture
    {
        /// <summary>
        /// Always returns one fixed device, unlike Unity, which lists the cameras actually present.
        /// </summary>
        public static WebCamDevice[]    devices { get { return new[] { new WebCamDevice { name = "Stand-in camera" } }; } }
        public bool                     isPlaying { get; private set; }

        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
        {
            name = deviceName;
        }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
