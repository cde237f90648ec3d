// Stand-in for the NRtfTree library, which NuGet does not serve. The program names this namespace
// in a using directive and calls nothing in it, so it is declared empty.

namespace Net.Sgoliver.NRtfTree.Core {
}
