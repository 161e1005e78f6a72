// The player's actions, one per line (see README): each runs against the live scene and steps frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using InControl;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static InControl.InputControlType;

namespace Host
{
    public class Comandos
    {
        private readonly TextWriter saida;

        public Comandos(TextWriter saida)
        {
            this.saida = saida;
        }

        /// <summary>Runs one action; false when the player quits.</summary>
        public bool Executar(string linha)
        {
            string[] p = linha.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0 || p[0].StartsWith("#")) return true;
            try
            {
                switch (p[0])
                {
                    case "quit": return false;
                    case "help": saida.WriteLine(Ajuda); break;
                    case "click": Clicar(string.Join(" ", p.Skip(1))); break;
                    case "key": Tecla(p[1], true); Engine.Step(); Tecla(p[1], false); Engine.Step(); break;
                    case "hold": Tecla(p[1], true); Engine.Step(); break;
                    case "release": Tecla(p[1], false); Engine.Step(); break;
                    case "mouse":
                        Input.mousePosition = new Vector3(Num(p[1]), Num(p[2]), 0f);
                        Input.SetMouseButton(0, true); Engine.Step();
                        Input.SetMouseButton(0, false); Engine.Step();
                        break;
                    case "touch": Tocar(p); break;
                    case "slider": MoverSlider(p[1], Num(p[2])); break;
                    case "wait": Engine.Wait(Num(p[1])); break;
                    case "frames": for (int i = int.Parse(p[1]); i > 0; i--) Engine.Step(); break;
                    case "screen": Tela.Imprimir(saida); break;
                    case "screen-size": Screen.width = int.Parse(p[1]); Screen.height = int.Parse(p[2]); Engine.Step(); break;
                    case "pad": Pad(p); break;
                    default: saida.WriteLine("[host] comando desconhecido: " + p[0]); break;
                }
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
            {
                saida.WriteLine("[host] uso errado de '" + p[0] + "': " + e.Message);
            }
            return true;
        }

        public const string Ajuda =
            "click NOME | key TECLA | hold TECLA | release TECLA | mouse X Y | touch X Y [X2 Y2] | slider NOME VALOR | wait SEGUNDOS | frames N | screen | screen-size W H | quit\n" +
            "pad attach | pad detach | pad press BOTÃO | pad release BOTÃO (A B X Y LB RB LT RT START UP DOWN LEFT RIGHT) | pad stick X Y";

        // The stand-in pads plugged in; the pad actions act on the last one.
        private readonly List<InputDevice> pads = new List<InputDevice>();

        private static readonly Dictionary<string, InputControlType> botoesPad = new Dictionary<string, InputControlType>
        {
            ["A"] = Action1, ["B"] = Action2, ["X"] = Action3, ["Y"] = Action4, ["LB"] = LeftBumper, ["RB"] = RightBumper, ["LT"] = LeftTrigger,
            ["RT"] = RightTrigger, ["START"] = Command, ["UP"] = DPadUp, ["DOWN"] = DPadDown, ["LEFT"] = DPadLeft, ["RIGHT"] = DPadRight
        };

        /// <summary>Plugs, unplugs, presses and tilts a gamepad, then steps a frame.</summary>
        private void Pad(string[] p)
        {
            if (p[1] == "attach") pads.Add(new InputDevice("Pad " + (pads.Count + 1)));
            if (pads.Count == 0) { saida.WriteLine("[host] nenhum pad conectado (pad attach)"); return; }
            InputDevice pad = pads[pads.Count - 1];
            if (p[1] == "attach") InputManager.AttachDevice(pad);
            else if (p[1] == "detach") { InputManager.DetachDevice(pad); pads.Remove(pad); Input.SetAxis("Horizontal", 0f); Input.SetAxis("Vertical", 0f); }
            else if (p[1] == "stick")
            {
                float x = Num(p[2]), y = Num(p[3]);
                pad.SetControl(LeftStickRight, Math.Max(x, 0f)); pad.SetControl(LeftStickLeft, Math.Max(-x, 0f));
                pad.SetControl(LeftStickUp, Math.Max(y, 0f)); pad.SetControl(LeftStickDown, Math.Max(-y, 0f));
                // Unity's default "Horizontal"/"Vertical" axes follow the pad's stick too.
                Input.SetAxis("Horizontal", x); Input.SetAxis("Vertical", y);
            }
            else if ((p[1] == "press" || p[1] == "release") && botoesPad.TryGetValue(p[2].ToUpperInvariant(), out InputControlType botao))
                pad.SetControl(botao, p[1] == "press" ? 1f : 0f);
            else throw new ArgumentException("pad attach|detach|press BOTÃO|release BOTÃO|stick X Y; botões: " + string.Join(" ", botoesPad.Keys));
            Engine.Step();
        }

        private static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        private static void Tecla(string nome, bool pressionada)
        {
            Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), nome, true), pressionada);
        }

        private void Clicar(string nome)
        {
            Button botao = Tela.Achar<Button>(nome);
            if (botao == null) { saida.WriteLine("[host] nenhum botão ativo '" + nome + "'"); return; }
            if (!botao.interactable) { saida.WriteLine("[host] botão '" + nome + "' desligado"); return; }
            botao.onClick.Invoke();
            Engine.Step();
        }

        private void MoverSlider(string nome, float valor)
        {
            Slider slider = Tela.Achar<Slider>(nome);
            if (slider == null) { saida.WriteLine("[host] nenhum slider ativo '" + nome + "'"); return; }
            slider.value = valor;
            Engine.Step();
        }

        private static void Tocar(string[] p)
        {
            int n = (p.Length - 1) / 2;
            Touch[] toques = new Touch[n];
            for (int i = 0; i < n; i++)
            {
                toques[i] = new Touch { fingerId = i, position = new Vector2(Num(p[1 + 2 * i]), Num(p[2 + 2 * i])), phase = TouchPhase.Began };
            }
            Input.SetTouches(toques);
            Engine.Step();
            for (int i = 0; i < n; i++) toques[i].phase = TouchPhase.Ended;
            Input.SetTouches(toques);
            Engine.Step();
            Input.SetTouches();
        }
    }
}
