/*
 * Describes a gradient fill: start and end colours, up to two middle colours at offsets given in
 * percent of the filled length, and the fill direction. A middle colour left Transparent means
 * "no middle colour" (DrawHelper.DrawGradient relies on that).
 */
using System.Drawing;

namespace Renvaren.Drawing
{
	public class GradientColor
	{
		private Color m_startColor;
		private Color m_endColor;
		private Color m_middleColor1 = Color.Transparent;
		private Color m_middleColor2 = Color.Transparent;
		private int m_middleColor1Offset;
		private int m_middleColor2Offset;
		private FillDirection m_fillDirection;

		public GradientColor(Color startColor, Color endColor, FillDirection fillDirection)
		{
			m_startColor = startColor;
			m_endColor = endColor;
			m_fillDirection = fillDirection;
		}

		public Color StartColor { get { return m_startColor; } set { m_startColor = value; } }
		public Color EndColor { get { return m_endColor; } set { m_endColor = value; } }
		public Color MiddleColor1 { get { return m_middleColor1; } set { m_middleColor1 = value; } }
		public Color MiddleColor2 { get { return m_middleColor2; } set { m_middleColor2 = value; } }
		public int MiddleColor1Offset { get { return m_middleColor1Offset; } set { m_middleColor1Offset = value; } }
		public int MiddleColor2Offset { get { return m_middleColor2Offset; } set { m_middleColor2Offset = value; } }
		public FillDirection FillDirection { get { return m_fillDirection; } set { m_fillDirection = value; } }
	}
}
