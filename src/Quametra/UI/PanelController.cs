using System;
using InControl;
using Quametra.kawaiideathudesu.cameraMove;
using UnityEngine;
using UnityEngine.UI;

namespace Quametra.UI {
	[System.Serializable]
	public class PanelContent{
		public string _NavigatorName;
		public Panel _UIComponent;
	}
	[System.Serializable]
	public class SpriteIndication {
		public Sprite A;
		public Sprite X;
		public Sprite B;
		public Sprite Y;
		public Sprite CommandStart;
		public Sprite CommandSelect;
		public Sprite BumperRight;
		public Sprite BumperLeft;
		public Sprite TriggerRight;
		public Sprite TriggerLeft;
	}
}
