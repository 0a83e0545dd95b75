using System;
using System.Drawing;

namespace WSN_O_Track
{
	/// <summary>
	/// Node - a sensor node: its place, radii, energy, task (occupation) and route (f_id).
	/// </summary>
	[Serializable]
	public class Node
	{
		public int id;
		public Point position;
		public int sensing_radius, communication_radius, energy;
		/// <summary>
		/// occupation: 0 not deployed, 1 border, 3 skeleton, 4 sub-border. f_id is the node this
		/// one forwards to, 0 for none.
		/// </summary>
		public int occupation, f_id, back_father, cluster_value;
		public bool base_node = false;

		public void setValue(int id, int x, int y, int sensing_radius, int communication_radius, int energy, int occupation, int f_id)
		{
			this.id = id;
			this.position = new Point(x, y);
			this.sensing_radius = sensing_radius;
			this.communication_radius = communication_radius;
			this.energy = energy;
			this.occupation = occupation;
			this.f_id = f_id;
		}

		public bool is_Sensing_Boundary(Point p)
		{
			return distance(p) <= sensing_radius;
		}

		public bool is_Communication_Boundary(Point p)
		{
			return distance(p) <= communication_radius;
		}

		private double distance(Point p)
		{
			return Math.Sqrt(Math.Pow(p.X - position.X, 2) + Math.Pow(p.Y - position.Y, 2));
		}

		/// <summary>
		/// The sensing disc's outline, then the node's mark.
		/// </summary>
		public void drawNode(Graphics g)
		{
			g.DrawEllipse(Pens.Gray, position.X - sensing_radius, position.Y - sensing_radius, 2 * sensing_radius, 2 * sensing_radius);
			drawPoint(g);
		}

		/// <summary>
		/// Black for the base node, blue for border, red for skeleton, green for sub-border and
		/// orange for a node that is not deployed.
		/// </summary>
		public void drawPoint(Graphics g)
		{
			Brush b = Brushes.Orange;
			if (base_node)
				b = Brushes.Black;
			else if (occupation == 1)
				b = Brushes.Blue;
			else if (occupation == 3)
				b = Brushes.Red;
			else if (occupation == 4)
				b = Brushes.Green;
			g.FillRectangle(b, position.X - 2, position.Y - 2, 5, 5);
		}
	}
}
