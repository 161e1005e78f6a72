/*
 * Keeps a fixed set of player control slots, binds InControl input devices to the first free slot
 * as they connect or become active, and exposes menu-style queries that read across all slots.
 * Awake makes the first instance the shared Instance and creates the empty collections. Start then
 * subscribes to InputManager events and fills QuantidadePlayers slots, so Controls stays empty
 * until Start has run. Each frame Update forwards Update to every slot before binding the active
 * device, and LateUpdate forwards LateUpdate. AssociationControl later ties a Player value to the
 * slot at the same index and caches that pairing.
 */
using InControl;
using System.Collections.Generic;
using UnityEngine;

namespace Quametra.Controler
{
    public class ControleManage : MonoBehaviour, IUiController
    {
        /// <summary>
        /// Set by the first instance to wake. Any later instance destroys its own GameObject in
        /// Awake, so this keeps pointing at the first.
        /// </summary>
        public static ControleManage Instance;

        #region Atributos
        [SerializeField]
        public List<IControl> Controls;
        /// <summary>
        /// Cache filled by AssociationControl. Once added, an entry is never replaced or removed in
        /// this class.
        /// </summary>
        private Dictionary<Player, IControl> associationControl;

        /// <summary>
        /// Mantém esse objeto ao carregar uma nova scene
        /// </summary>
        public bool _DontDestroyOnLoad = false;
        /// <summary>
        /// Number of slots Start creates. It also limits which Player values AssociationControl can
        /// use as an index.
        /// </summary>
        public int QuantidadePlayers = 4;

        /// <summary>
        /// True when any slot whose typeControl is not NONE reports ADown, and the loop stops at
        /// the first hit. Cancel, Right, Left and Pause follow the same pattern with other inputs,
        /// and each call builds a new filtered list with FindAll.
        /// </summary>
        public bool Confirm
        {
            get
            {
                bool value = false;
                var controles = Controls.FindAll((c) => c.typeControl != TypeControl.NONE);
                for (int i = 0; i < controles.Count; i++)
                {
                    if (controles[i].ADown == true)
                    {
                        value = true;
                        break;
                    }
                }
                return value;
            }
        }
        public bool Cancel
        {
            get
            {
                bool value = false;
                var controles = Controls.FindAll((c) => c.typeControl != TypeControl.NONE);
                for (int i = 0; i < controles.Count; i++)
                {
                    if (controles[i].BDown == true)
                    {
                        value = true;
                        break;
                    }
                }
                return value;
            }
        }
        /// <summary>
        /// Any positive left-stick horizontal value counts, since no threshold is applied here.
        /// Left mirrors this for negative values.
        /// </summary>
        public bool Right
        {
            get
            {
                bool value = false;
                var controles = Controls.FindAll((c) => c.typeControl != TypeControl.NONE);
                for (int i = 0; i < controles.Count; i++)
                {
                    if (controles[i].StickLeftHorizontal > 0)
                    {
                        value = true;
                        break;
                    }
                }
                return value;
            }
        }
        public bool Left
        {
            get
            {
                bool value = false;
                var controles = Controls.FindAll((c) => c.typeControl != TypeControl.NONE);
                for (int i = 0; i < controles.Count; i++)
                {
                    if (controles[i].StickLeftHorizontal < 0)
                    {
                        value = true;
                        break;
                    }
                }
                return value;
            }
        }
        public bool Pause
        {
            get
            {
                bool value = false;
                var controles = Controls.FindAll((c) => c.typeControl != TypeControl.NONE);
                for (int i = 0; i < controles.Count; i++)
                {
                    if (controles[i].StartDown == true)
                    {
                        value = true;
                        break;
                    }
                }
                return value;
            }
        }
        #endregion

        void Awake()
        {
            // The copy removes its whole GameObject, so any other components on that object go
            // with it.
            if (Instance != null)
            {
                Destroy(this.gameObject);
            }
            else
            {
                // Created here rather than in Start because Start adds slots to Controls and
                // AssociationControl reads the dictionary.
                Controls = new List<IControl>();
                associationControl = new Dictionary<Player, IControl>();
                Instance = this;
                //Caso seja configurado o _DontDestryOnLoad então o objeto sera mantido,caso haja a necessidade de carregar uma nova scene e adicioinar esse objeto de controle
                if (this._DontDestroyOnLoad)
                {
                    DontDestroyOnLoad(this.gameObject);
                }
            }
        }

        
        void Start()
        {
            //register to the events
            InputManager.OnDeviceAttached += OnDeviceAttached;
            InputManager.OnDeviceDetached += OnDeviceDetached;
            InputManager.OnActiveDeviceChanged += OnActiveDeviceChanged;
            InputManager.OnReset += OnReset;
            InputManager.OnSetup += OnSetup;
            InputManager.OnUpdate += OnUpdate;
            // Every slot starts unbound, with DeviceId null and Character NONE. Update and
            // OnDeviceAttached later fill the null DeviceIds in list order.
            for (int i = 0; i < QuantidadePlayers; i++)
            {
                Controls.Add(JoystickControl.Instance);
                Controls[Controls.Count - 1].DeviceId = null;
                Controls[Controls.Count - 1].Character = Player.NONE;
                Controls[Controls.Count - 1].Start();
            }
        }

        void OnDestroy()
        {
            // Removing a handler that was never added does nothing for C# events, so this runs
            // cleanly even if Start never subscribed.
            InputManager.OnDeviceAttached -= OnDeviceAttached;
            InputManager.OnDeviceDetached -= OnDeviceDetached;
            InputManager.OnActiveDeviceChanged -= OnActiveDeviceChanged;
            InputManager.OnReset -= OnReset;
            InputManager.OnSetup -= OnSetup;
            InputManager.OnUpdate -= OnUpdate;
        }

        void Update()
        {
            // Slots are updated before any device binding, so the early return further down never
            // skips them.
            for (int i = 0; i < Controls.Count; i++)
            {
                Controls[i].Update();
            }

            //Adicionar um controle conectado a Lista de Controle
            if (InputManager.ActiveDevice != null &&
                InputManager.ActiveDevice.Name != "None")
            {
                //Verifica se o dispositivo Inicia na lista de Controles,caso sim então não executa.
                for (int i = 0; i < Controls.Count; i++)
                {
                    // A device already held by a slot ends Update for this frame, so the same
                    // device is never bound twice.
                    if ((InputDevice)Controls[i].DeviceId == InputManager.ActiveDevice)
                    {
                        return;
                    }
                }

                // Claims the first slot with no device. When every slot is taken, the active
                // device is ignored. Example: with slots 0 and 1 bound, a new active device goes
                // to slot 2.
                for (int i = 0; i < Controls.Count; i++)
                {
                    if ((InputDevice)Controls[i].DeviceId == null)
                    {
                        Debug.Log("Device: " + InputManager.ActiveDevice.Name + " was pressed. \n \n");
                        Controls[i].DeviceId = InputManager.ActiveDevice;
                        Debug.Log("Lista de Controles com: " + Controls.Count + " controles");
                        foreach (var controle in Controls)
                        {
                            if ((InputDevice)controle.DeviceId != null)
                            {
                                Debug.Log(((InputDevice)controle.DeviceId).Name);
                            }
                        }
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Forwards LateUpdate to each slot after all Update calls of the frame.
        /// </summary>
        void LateUpdate()
        {
            for (int i = 0; i < Controls.Count; i++)
            {
                Controls[i].LateUpdate();
            }
        }

        #region metodos

        /// <summary>
        /// Returns the slot for a Player and binds it on first request, using the enum's integer
        /// value as the index into Controls. The value must therefore be below Controls.Count, and
        /// Start must already have filled the list. Example: a Player whose value is 2 gets
        /// Controls[2], and that slot's Character is set to the player.
        /// </summary>
        public IControl AssociationControl(Player character)
        {
            if (associationControl.ContainsKey(character))
            {
                // Only cached pairings are checked for typeControl NONE and answered with null.
                // The first call returns the slot whatever its type.
                if (associationControl[character].typeControl == TypeControl.NONE)
                {
                    return null;
                }
                return associationControl[character];
            }
            else
            {
                associationControl.Add(character, Controls[(int)character]);
                Controls[(int)character].Character = character;
                return associationControl[character];
            }
        }

        /// <summary>
        /// Same binding rule as Update, but driven by the attach event. A device already held by a
        /// slot is skipped; otherwise it takes the first slot with a null DeviceId, then every
        /// slot's device is logged.
        /// </summary>
        private void OnDeviceAttached(InputDevice inputDevice)
        {
            Debug.Log("Device: " + inputDevice.Name + " connected. \n \n");
            for (int n = 0; n < Controls.Count; n++)
            {
                if ((InputDevice)Controls[n].DeviceId == inputDevice)
                {
                    return;
                }
            }

            for (int j = 0; j < Controls.Count; j++)
            {
                if ((InputDevice)Controls[j].DeviceId == null)
                {
                    Controls[j].DeviceId = inputDevice;
                    break;
                }
            }
            
            Debug.Log("Lista de Controles com: " + Controls.Count + " controles");
            foreach (var controle in Controls)
            {
                if ((InputDevice)controle.DeviceId != null)
                {
                    Debug.Log(((InputDevice)controle.DeviceId).Name);
                }
                else
                {
                    Debug.Log((InputDevice)controle.DeviceId);
                }
            }
        }

        /// <summary>
        /// Looks up the slot holding the detached device and asks it to drop its inputs. A device
        /// that no slot holds only produces an error log.
        /// </summary>
        void OnDeviceDetached(InputDevice inputDevice)
        {
            Debug.Log("Device: " + inputDevice.Name + " disconnected. \n \n");
            IControl control = null;
            for (int i = 0; i < Controls.Count; i++)
            {
                if ((InputDevice)Controls[i].DeviceId == inputDevice)
                {
                    control = Controls[i];
                    break;
                }
            }
            if (control == null)
            {
                Debug.LogError("O controle foi Desconectado! POrém não foi encontrado nenhuma associação dentro dos Arrays de Controles disponiveis");
            }
            else
            {
                control.RemoveInputs();
            }
        }

        /// <summary>
        /// Only logs. Binding does not depend on this event because Update reads
        /// InputManager.ActiveDevice directly.
        /// </summary>
        void OnActiveDeviceChanged(InputDevice inputDevice)
        {
            Debug.Log("Device: " + inputDevice.Name + " Change State. \n \n");
        }

        void OnReset()
        {
        }

        void OnSetup()
        {
        }

        void OnUpdate(ulong tick, float time)
        {
        }

        #endregion
    }
}
