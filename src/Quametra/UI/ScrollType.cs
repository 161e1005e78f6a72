/*
 * Tags a GameObject with one Scroll.ScrollTypeEnum value set in the inspector.
 */
using UnityEngine;

namespace Quametra.UI
{
    public class ScrollType : MonoBehaviour
    {
        public Scroll.ScrollTypeEnum _type;
        
    }
}
