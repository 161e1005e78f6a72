/*
 * Base for navigable panels: the controller sets _ControlMovimentUi and calls these virtual
 * enable, disable, down and up hooks.
 */
using UnityEngine;

namespace Quametra.UI
{
    public class Panel : MonoBehaviour
    {
        public virtual void UpEventControl(){}
        public virtual void DownEventControl(){ }

        public MovimentUIController _ControlMovimentUi;
    
        public virtual void EventEnable()
        {
        
        }
        public virtual void EventDisable()
        {
         
        }
    }
}
