using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using NUnit.Framework;

namespace WSN_O_Track.Tests
{
	public class ZoneTests
	{
		private static Bitmap bitmap = new Bitmap(300, 300);
		private Graphics g = Graphics.FromImage(bitmap);

		// Nodes with ids 1, 2, ... at the given x, y pairs, sensing radius 30 and communication
		// radius 60, as a left click places them.
		private Zone MakeZone(params int[] xy)
		{
			Zone z = new Zone();
			for (int i = 0; i < xy.Length / 2; i++)
			{
				Node n = new Node();
				n.setValue(i + 1, xy[2 * i], xy[2 * i + 1], 30, 60, 2000000, 0, 0);
				z.nodeArray.Add(n);
			}
			return z;
		}

		// The sequence of Tool > Show processed image.
		private void Process(Zone z)
		{
			z.load_Image(g);
			z.load_Border(g);
			z.remove_gap(g);
			z.clear_image();
			z.load_Border(g);
			z.load_Skeleton(g);
			z.assign_task(g);
			z.border_optimum(g);
		}

		// Follows f_id from n; true when the chain ends at the base node.
		private bool ReachesBase(Node n, ArrayList nodes)
		{
			for (int hops = 0; hops <= nodes.Count; hops++)
			{
				if (n.base_node)
					return true;
				Node next = null;
				foreach (Node n2 in nodes)
					if (n2.id == n.f_id)
						next = n2;
				if (next == null)
					return false;
				n = next;
			}
			return false;
		}

		[Test]
		public void ProcessedImageRoutesEveryNodeToTheBase()
		{
			Zone z = MakeZone(40, 40, 80, 40, 120, 40, 40, 80, 80, 80, 120, 80, 40, 120, 80, 120, 120, 120);
			Process(z);

			Assert.AreEqual(1, z.image[40 * z.xmax + 40].node_id);
			foreach (Node n in z.area_Nodes)
				Assert.IsTrue(ReachesBase(n, z.area_Nodes), "node " + n.id);
			Assert.AreEqual("Total 9 sensor nodes in area (151,151). 9 nodes are deployed, in which, 8 nodes are ON. Base station = "
				+ z.base_node.id + ".", z.statistic());
		}

		[Test]
		public void ProcessingAgainForgetsARemovedNode()
		{
			Zone z = MakeZone(40, 40, 80, 40, 120, 40, 40, 80, 80, 80, 120, 80, 40, 120, 80, 120, 120, 120, 240, 40);
			Process(z);
			z.nodeArray.RemoveAt(9);
			Process(z);

			Assert.AreEqual(8, z.border_Nodes.Count);
		}

		[Test]
		public void NodeNodeSupportRoutesTheSkeletonToTheBase()
		{
			Zone z = MakeZone(40, 40, 80, 40, 120, 40, 160, 40, 200, 40, 240, 40);
			z.support_N_N = true;
			Process(z);

			Assert.Greater(z.skeleton_Nodes.Count, 1);
			Assert.Contains(z.base_node, z.skeleton_Nodes);
			foreach (Node n in z.skeleton_Nodes)
				Assert.IsTrue(ReachesBase(n, z.skeleton_Nodes), "skeleton node " + n.id);
			foreach (Node n in z.area_Nodes)
				Assert.IsTrue(ReachesBase(n, z.area_Nodes), "node " + n.id);
		}

		[Test]
		public void SavedZoneOpensWithItsNodes()
		{
			Zone z = MakeZone(40, 40, 80, 40, 120, 40);
			((Node)z.nodeArray[1]).id = 7;
			Process(z);
			MemoryStream stream = new MemoryStream();
			new BinaryFormatter().Serialize(stream, z);
			stream.Position = 0;
			BinaryFormatter deserializer = new BinaryFormatter();
			deserializer.Binder = new Zone_Binder();
			Zone opened = (Zone)deserializer.Deserialize(stream);

			Assert.AreEqual(3, opened.nodeArray.Count);
			Assert.AreEqual(new Point(80, 40), ((Node)opened.nodeArray[1]).position);
			Assert.AreEqual(8, opened.getStartNodeId());

			// A file that holds something other than a zone is refused before it is built.
			stream = new MemoryStream();
			new BinaryFormatter().Serialize(stream, new Hashtable());
			stream.Position = 0;
			Assert.Throws<System.Runtime.Serialization.SerializationException>(() => deserializer.Deserialize(stream));
		}

		[Test]
		public void SmallGapsAreFilledUpToTheGapSize()
		{
			// A one-pixel hole at (71, 72) between four nodes.
			Zone z = MakeZone(50, 50, 92, 50, 50, 94, 92, 94);
			z.load_Image(g);
			Assert.AreEqual(0, z.image[72 * z.xmax + 71].type);
			z.load_Border(g);
			z.remove_gap(g);
			Assert.AreEqual(2, z.image[72 * z.xmax + 71].type);

			// A five-pixel hole at (72, 72) has eight border pixels: kept at gap size 5,
			// filled at 10.
			z = MakeZone(50, 50, 94, 50, 50, 94, 94, 94);
			z.load_Image(g);
			z.load_Border(g);
			z.remove_gap(g);
			Assert.AreEqual(0, z.image[72 * z.xmax + 72].type);
			z.gap_removal_level = 10;
			z.load_Image(g);
			z.load_Border(g);
			z.remove_gap(g);
			Assert.AreEqual(2, z.image[72 * z.xmax + 72].type);
		}

		[Test]
		public void BorderFrameIsTheFirstColumn()
		{
			Zone z = MakeZone(10, 50, 40, 50);
			z.load_Image(g);
			z.load_Border(g);

			Assert.AreEqual(1, z.image[50 * z.xmax].type);
			Assert.AreEqual(2, z.image[50 * z.xmax + 1].type);
		}

		[Test]
		public void SkeletonPixelOnANodeTakesThatNode()
		{
			Zone z = MakeZone(40, 40, 200, 40);
			Process(z);

			Assert.AreEqual(1, z.skeleton.Count);
			Assert.AreEqual(new Point(40, 40), ((ImagePoint)z.skeleton[0]).position);
			Assert.AreEqual(1, ((Node)z.skeleton_Nodes[0]).id);
		}
	}
}
