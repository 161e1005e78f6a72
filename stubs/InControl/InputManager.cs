// Stand-in for InControl's InputManager (the library is not rebuilt). In Unity the InControlManager
// MonoBehaviour calls InputManager's update early in every frame; here the manager updates itself
// lazily, once per engine frame (Time.frameCount), the first time anything reads it in that frame.
// The host attaches and detaches stand-in pads with AttachDevice/DetachDevice.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace InControl
{
    public static class InputManager
    {
        public static event Action<InputDevice> OnDeviceAttached;
        public static event Action<InputDevice> OnDeviceDetached;
        public static event Action<InputDevice> OnActiveDeviceChanged;
        public static event Action OnReset;
        public static event Action OnSetup;
        public static event Action<ulong, float> OnUpdate;

        private static readonly List<InputDevice> devices = new List<InputDevice>();
        // Sets are held weakly: the game drops its sets without destroying them.
        private static readonly List<WeakReference<PlayerActionSet>> actionSets = new List<WeakReference<PlayerActionSet>>();

        private static InputDevice activeDevice = InputDevice.Null;
        private static ulong tick;
        private static int lastFrame = -1;

        /// <summary>The pad used last (pressed or moved), or InputDevice.Null ("None").</summary>
        public static InputDevice ActiveDevice
        {
            get
            {
                UpdateIfNewFrame();
                return activeDevice;
            }
        }

        /// <summary>Host: plugs a pad in; OnDeviceAttached fires at once, as in InControl.</summary>
        public static void AttachDevice(InputDevice inputDevice)
        {
            if (devices.Contains(inputDevice))
            {
                return;
            }
            devices.Add(inputDevice);
            inputDevice.IsAttached = true;
            OnDeviceAttached?.Invoke(inputDevice);
        }

        /// <summary>Host: unplugs a pad; it stops being the active device and OnDeviceDetached fires at once.</summary>
        public static void DetachDevice(InputDevice inputDevice)
        {
            if (!devices.Remove(inputDevice))
            {
                return;
            }
            inputDevice.IsAttached = false;
            if (activeDevice == inputDevice)
            {
                activeDevice = InputDevice.Null;
            }
            OnDeviceDetached?.Invoke(inputDevice);
        }

        /// <summary>Engine.Reset (tests): forgets the pads, the action sets and the handlers.</summary>
        internal static void Reset()
        {
            devices.Clear();
            actionSets.Clear();
            activeDevice = InputDevice.Null;
            lastFrame = -1;
            OnDeviceAttached = OnDeviceDetached = OnActiveDeviceChanged = null;
            OnReset = OnSetup = null;
            OnUpdate = null;
        }

        internal static void AttachPlayerActionSet(PlayerActionSet actionSet)
        {
            actionSets.Add(new WeakReference<PlayerActionSet>(actionSet));
        }

        internal static void DetachPlayerActionSet(PlayerActionSet actionSet)
        {
            actionSets.RemoveAll(r => r.TryGetTarget(out PlayerActionSet s) && s == actionSet);
        }

        /// <summary>
        /// Runs the frame's update if it has not run in this frame yet: commits the pads, picks the
        /// active device, fires OnUpdate and advances every action set (so edges last one frame).
        /// </summary>
        internal static void UpdateIfNewFrame()
        {
            int frame = Time.frameCount;
            if (frame == lastFrame)
            {
                return;
            }
            lastFrame = frame;
            tick++;

            InputDevice anterior = activeDevice;
            for (int i = 0; i < devices.Count; i++)
            {
                if (devices[i].Commit())
                {
                    activeDevice = devices[i];
                }
            }
            if (activeDevice != anterior)
            {
                OnActiveDeviceChanged?.Invoke(activeDevice);
            }

            OnUpdate?.Invoke(tick, Time.unscaledTime);

            for (int i = actionSets.Count - 1; i >= 0; i--)
            {
                if (actionSets[i].TryGetTarget(out PlayerActionSet actionSet))
                {
                    actionSet.Update();
                }
                else
                {
                    actionSets.RemoveAt(i);
                }
            }
        }
    }
}
