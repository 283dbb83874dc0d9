// Stand-in for a picture effect, which the renderer would draw: CamControl only switches it on
// and off.
public class CamEffect : ICamEffectsParent
{
}
