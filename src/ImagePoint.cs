using System;
using System.Drawing;

namespace WSN_O_Track
{
	/// <summary>
	/// ImagePoint - one pixel of the zone's coverage image.
	/// </summary>
	[Serializable]
	public class ImagePoint
	{
		public Point position;
		/// <summary>
		/// type: 0 outside the field, 1 border, 2 covered, 4 skeleton.
		/// </summary>
		public int array_id, type, node_id, coding_value, cluster_value, border_cluster_value, fa_id;

		public void drawImagePoint(Graphics g)
		{
			if (type == 1)
				g.FillRectangle(Brushes.Blue, position.X, position.Y, 1, 1);
			else if (type == 2)
				g.FillRectangle(Brushes.LightGray, position.X, position.Y, 1, 1);
			else if (type == 4)
				g.FillRectangle(Brushes.Red, position.X, position.Y, 1, 1);
		}
	}
}
