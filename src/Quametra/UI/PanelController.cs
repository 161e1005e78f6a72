/*
 * Pairs a string name with a Panel; serializable so Unity can store it.
 */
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
}
