// Stand-in for the Spine runtime: the scripts only name its namespace Spine.Unity, so it is
// declared here and holds nothing.
namespace Spine.Unity
{
}
