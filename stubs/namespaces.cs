// Stand-ins for DOTween (DG, DG.Tweening) and SimpleJSON: the scripts only name them in `using` lines,
// so each is an empty namespace, compiled with src/ in one assembly.
namespace DG { }
namespace DG.Tweening { }
namespace SimpleJSON { }
