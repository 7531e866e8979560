/*
 * How a layout's keys are drawn: as captions only, or over a PNG skin. No skin pictures are supplied,
 * so both draw each key's gradient and caption.
 */
namespace Renvaren.Controls.Keyboard
{
	public enum SkinType
	{
		Text,
		Png,
	}
}
