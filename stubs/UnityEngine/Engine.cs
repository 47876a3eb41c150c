// Stand-in for the Unity engine: maths, time, screen, input and the application, as the game's
// scripts call them; the example sets the time and the input.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A point or direction in the world.
    /// </summary>
    public struct Vector3
    {
        static public Vector3 zero = new Vector3(0f, 0f, 0f);

        public float x;
        public float y;
        public float z;

        public Vector3(float _x, float _y, float _z)
        {
            x = _x;
            y = _y;
            z = _z;
        }

        static public Vector3 operator +(Vector3 _vecA, Vector3 _vecB)
        {
            return new Vector3(_vecA.x + _vecB.x, _vecA.y + _vecB.y, _vecA.z + _vecB.z);
        }

        static public Vector3 operator -(Vector3 _vecA, Vector3 _vecB)
        {
            return new Vector3(_vecA.x - _vecB.x, _vecA.y - _vecB.y, _vecA.z - _vecB.z);
        }

        static public Vector3 operator *(Vector3 _vec, float _f)
        {
            return new Vector3(_vec.x * _f, _vec.y * _f, _vec.z * _f);
        }

        static public Vector3 operator /(Vector3 _vec, float _f)
        {
            return new Vector3(_vec.x / _f, _vec.y / _f, _vec.z / _f);
        }
    }

    /// <summary>
    /// Float helpers.
    /// </summary>
    static public class Mathf
    {
        static public float Lerp(float _fFrom, float _fTo, float _fT)
        {
            return _fFrom + (_fTo - _fFrom) * Clamp(_fT, 0f, 1f);
        }

        static public float Clamp(float _fValue, float _fMin, float _fMax)
        {
            return Math.Min(Math.Max(_fValue, _fMin), _fMax);
        }
    }

    /// <summary>
    /// Random numbers.
    /// </summary>
    static public class Random
    {
        static private System.Random rnd = new System.Random();

        static public float Range(float _fMin, float _fMax)
        {
            return _fMin + (float)rnd.NextDouble() * (_fMax - _fMin);
        }
    }

    /// <summary>
    /// The length of the current frame, set by the example.
    /// </summary>
    static public class Time
    {
        static public float deltaTime;
    }

    /// <summary>
    /// The screen's size in pixels.
    /// </summary>
    static public class Screen
    {
        static public int width = 800;
        static public int height = 600;
    }

    /// <summary>
    /// The mouse, set by the example for each frame.
    /// </summary>
    static public class Input
    {
        static public Vector3 mousePosition;

        /// <summary>
        /// The mouse button that went down this frame, -1 for none.
        /// </summary>
        static public int iButtonDown = -1;

        static public bool GetMouseButtonDown(int _iButton)
        {
            return _iButton == iButtonDown;
        }
    }

    /// <summary>
    /// The platforms the scripts tell apart: Android and this machine's.
    /// </summary>
    public enum RuntimePlatform
    {
        Android,
        LinuxPlayer
    }

    /// <summary>
    /// The running game: its platform and loaded level. Scenes are not written, so loading a level
    /// empties the scene and the example builds it again.
    /// </summary>
    static public class Application
    {
        static public event Action quitting;

        static public int loadedLevel { get; private set; }

        static public RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        static public void LoadLevel(int _iLevel)
        {
            loadedLevel = _iLevel;
            GameObject.lstScene.Clear();
        }

        static public void Quit()
        {
            if (quitting != null)
            {
                quitting();
            }
        }
    }
}
