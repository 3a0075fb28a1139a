// DOTween's namespaces: the project only names them in using lines.
namespace DG.Tweening
{
}

namespace DG.Tweening.Plugins
{
}
