// Namespaces que os scripts importam mas dos quais nenhum tipo é usado (os tipos deles não
// fazem parte do jogo). Em C# um `using` só compila se o namespace tiver algum tipo, então cada
// um recebe aqui um marcador interno vazio, sem uso.
namespace Quametra.Resource { internal static class MarcadorNamespace { } }                     // Configuracao.cs
namespace Quametra.Analitica { internal static class MarcadorNamespace { } }                    // PersonagemController.cs
namespace Quametra.kawaiideathudesu.generico { internal static class MarcadorNamespace { } }    // AcaoInimigo.cs
namespace Quametra.kawaiideathudesu.cameraMove { internal static class MarcadorNamespace { } }  // UI/PanelController.cs
namespace Quametra.kawaideathudesu.business { internal static class MarcadorNamespace { } }     // kawaiideathudesu/achiviments/Achiviments.cs
