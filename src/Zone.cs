/*
 * Builds a cell grid over the nodes' sensing areas and derives from it a border, a skeleton and
 * routing trees in which each node's f_id names its next hop toward a base node. load_Image fills
 * image with one ImagePoint per cell, in row-major order. load_Border marks the outer cells and
 * picks border nodes. load_Skeleton turns distance-from-border values into ridge cells, then picks
 * and joins skeleton nodes, and assign_task builds the routes. The steps share image, xmax/ymax
 * and the node lists as fields, so each needs the earlier ones: load_Border reads image,
 * load_Skeleton reads the border's coding values and border_Nodes[0], and assign_task with
 * support_N_N reads skeleton_Nodes. The remaining methods reset state, fill small border gaps,
 * refit border nodes, draw f_id links and walk the f_id chains to report results.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections; 

namespace WSN_O_Track
{
	/// <summary>
	/// Zone - represents an object that contain all information of nodes in a area.
	/// </summary>
	[Serializable]
	public class Zone
	{
		/// <summary>
		/// Grid width and height in cells, set by load_Image; cell (x, y) is image[y * xmax + x].
		/// </summary>
		public int xmax, ymax;
		/// <summary>
		/// Flat row-major grid. Cell types set in this class are 2 for covered by a node's sensing
		/// area, 1 for border (load_Border) and 4 for skeleton (clusters_generation); load_Border
		/// treats type 0 as outside the covered area.
		/// </summary>
		public ImagePoint[] image;
		/// <summary>
		/// support_N_N makes assign_task route through skeleton_Nodes first; base_node_flag keeps
		/// base_node fixed instead of picking one at random.
		/// </summary>
		public bool support_N_N = false, base_node_flag = false;
		public Node base_node = new Node();
		/// <summary>
		/// nodeArray holds every node and area_Nodes is rebuilt by load_Image; border and skeleton
		/// hold ImagePoint cells, while border_Nodes and skeleton_Nodes hold the nodes chosen to
		/// cover them.
		/// </summary>
		public ArrayList nodeArray = new ArrayList(), area_Nodes = new ArrayList(), border = new ArrayList(), border_Nodes = new ArrayList(), skeleton = new ArrayList(), skeleton_Nodes = new ArrayList();
		/// <summary>
		/// noise_filter is the smallest skeleton cluster that filter keeps; gap_removal_level is
		/// the largest border component that remove_gap fills in.
		/// </summary>
		public int current_cluster = 1, noise_filter = 2, gap_removal_level = 5;
		public bool image_load = false;

		/// <summary>
		/// Cells whose coding_value equals the first border node's sensing radius, collected by
		/// clusters_generation for border_optimum.
		/// </summary>
		public ArrayList optimal_border = new ArrayList();

		public Zone()
		{}

		/// <summary>
		/// Returns one more than the highest id in nodeArray, or 1 when it is empty, so ids stay
		/// positive; the routing code uses f_id == 0 to mean no parent.
		/// </summary>
		public int getStartNodeId()
		{
			int r=0;
			foreach (Node n in nodeArray)
				r = Math.Max(r,n.id);
			return r+1;
		}

		/// <summary>
		/// Bottom-right extent of all sensing discs plus one, so the grid includes that last
		/// coordinate. Example: a node at (10, 20) with radius 5 gives (16, 26). With no nodes the
		/// result is (1, 1).
		/// </summary>
		public Point get_Zone_Max_Point()
		{
			Point max = new Point(0, 0);
			foreach (Node n in nodeArray)
			{
				if (n.position.X + n.sensing_radius > max.X)
					max.X = n.position.X + n.sensing_radius;
				if (n.position.Y + n.sensing_radius > max.Y)
					max.Y = n.position.Y + n.sensing_radius;
			}
			max.X += 1;
			max.Y += 1;
			return max;
		}

		/// <summary>
		/// Adds every node of nodeArray to area_Nodes in order. A node gets occupation 4 only when
		/// no node added before it covers its position with its sensing area, so when area_Nodes
		/// starts empty, as load_Image leaves it, the first node always gets 4.
		/// </summary>
		public void pre_Load_Image()
		{
			bool in_node_land = false;
			foreach (Node n in nodeArray)
			{
				in_node_land = false;
				foreach (Node n1 in area_Nodes)
				{
					if (n1.is_Sensing_Boundary(n.position))		
					{
						area_Nodes.Add(n);
						in_node_land = true;
						break;
					}
				}
				if (in_node_land == false)
				{
					area_Nodes.Add(n);
					n.occupation = 4;
				}
			}
		}
		
		public void load_Image(Graphics g)
		{
			// Clears with the old xmax and ymax, which still match the old array's length, before
			// they are recomputed below.
			if (image_load)
				Array.Clear(image, 0, xmax * ymax);
			area_Nodes.Clear();
			pre_Load_Image();
			image_load = true;
			bool in_node_land = false;
			
			SolidBrush br = new SolidBrush(Color.Black);
			FontStyle style = new FontStyle();
			Font textFont = new Font(new FontFamily("Verdana"), 10, style);
			g.Clear(Color.White);
			g.DrawString("Loading the image....", textFont, br, 0, 0);
			
			xmax = get_Zone_Max_Point().X;
			ymax = get_Zone_Max_Point().Y;
			image = new ImagePoint[xmax * ymax];
			ImagePoint ip;
			// Each flat index maps to (i % xmax, i / xmax); with xmax = 16, i = 35 is cell (3, 2).
			for (int i = 0; i < xmax*ymax; i++)
			{
				
				ip = new ImagePoint();
				ip.position.X = i % xmax;
				ip.position.Y = i / xmax;
				ip.array_id = i;
				in_node_land = false;
				// A covered cell records the first node in area_Nodes whose sensing area contains
				// it; a cell no node covers keeps the type a new ImagePoint starts with.
				foreach (Node n in area_Nodes)
				{
						if (n.is_Sensing_Boundary(ip.position))
						{
							ip.type = 2;
							ip.node_id = n.id;
							in_node_land = true;
							break;
						}
				}
				// A node found only here is appended to area_Nodes with occupation 4, so later
				// cells can match it in the first loop.
				if (!in_node_land)
				{
					foreach (Node n in nodeArray)
					{	
						if (n.is_Sensing_Boundary(ip.position))
						{
							ip.type = 2;
							ip.node_id = n.id;
							n.occupation = 4;
							area_Nodes.Add(n);
							break;
						}
					}
				}
				image[i] = ip;	
			}
		}

		/// <summary>
		/// Needs image from load_Image. A covered cell becomes border (type 1) when a 4-neighbour
		/// in the flat array has type 0 or the cell lies on the grid's frame. Border nodes are
		/// chosen greedily in scan order: a border cell outside every chosen node's sensing area
		/// adds its closest area node, with occupation 1.
		/// </summary>
		public void load_Border(Graphics g)
		{
			border.Clear();
			border_Nodes.Clear();
			SolidBrush br = new SolidBrush(Color.Black);
			FontStyle style = new FontStyle();
			Font textFont = new Font(new FontFamily("Verdana"), 10, style);
			g.Clear(Color.White);
			g.DrawString("Loading the border....", textFont, br, 0, 0);
			bool on_border;
			Node close_node=new Node();
			bool pass;
			for (int i = 0; i < xmax * ymax; i++)
			{
				// Only covered cells can become border; a frame cell counts even when all its
				// in-grid neighbours are covered.
				if (image[i].type == 2)
				{
					on_border = false;
					if (i-1 >=0)
						if (image[i-1].type == 0)
							on_border =true;
					if (i+1 < xmax*ymax)
						if (image[i+1].type == 0)
							on_border =true;
					if (i-xmax >=0)
						if (image[i-xmax].type == 0)
							on_border =true;
					if (i+xmax < xmax * ymax)
						if (image[i+xmax].type == 0)
							on_border =true;
					// Frame test: top row, last row, and columns 0 and xmax - 1.
					if (i/xmax == 0 || i%xmax == xmax - 1 || i%xmax == 0 || (i-(ymax - 1)*xmax < xmax) && i-(ymax - 1)*xmax >= 0) 
						on_border =true;
					if (on_border)
					{
						// coding_value 1 makes this cell a seed of the distance spread in
						// assign_coding_value.
						image[i].type = 1;
						image[i].coding_value = 1;
						border.Add(image[i]);
						pass = false;
						foreach (Node n2 in border_Nodes)
						{
							if (n2.is_Sensing_Boundary(image[i].position))
							{
								pass = true;
								break;
							}
						}
						if (pass == false)
						{
							close_node = closest_node(image[i].position);
							close_node.occupation = 1;
							border_Nodes.Add(close_node);
						}
					}
				}
			}
		}
		/// <summary>
		/// Builds routing trees by breadth-first search: each reached node's f_id becomes the id of
		/// the node it was reached from, so following f_id leads to the base node, whose f_id stays
		/// 0. The two lists in nl alternate as current and next frontier, swapped by step = 1 -
		/// step.
		/// </summary>
		public void assign_task(Graphics g)
		{
			SolidBrush br = new SolidBrush(Color.Black);
			FontStyle style = new FontStyle();
			Font textFont = new Font(new FontFamily("Verdana"), 10, style);
			// Clears route fields on all area nodes; the base_node flag is kept only on a fixed
			// base node.
			foreach (Node n in area_Nodes)
			{
				n.cluster_value = 0;
				n.f_id  = 0;
				n.back_father = 0;
				if (base_node_flag)
				{
					if (n != base_node)
						n.base_node = false;
				}
				else 
					n.base_node = false;
			}
			ArrayList neighbor_nodes = new ArrayList();
			ArrayList[] nl = new ArrayList[2];
			nl[0] =new ArrayList();
			nl[1] =new ArrayList();
			int step = 0;
			
			g.Clear(Color.White);
			g.DrawString("Assigning skeleton nodes....", textFont, br, 0, 0);
			// Without a fixed base a random node becomes the base; with support_N_N it is drawn
			// from skeleton_Nodes, which must then be non-empty.
			if (!base_node_flag)
			{
				Random r = new Random();
				if (support_N_N)
					base_node = (Node)skeleton_Nodes[r.Next(skeleton_Nodes.Count)];
				else
					base_node = (Node)area_Nodes[r.Next(area_Nodes.Count)];
				base_node.base_node = true;
			}
			// First tree: skeleton nodes within communication range of one another, rooted at
			// base_node; f_id == 0 doubles as the not-yet-visited mark.
			if(support_N_N)
			{
				nl[step].Add(base_node);
				while (nl[step].Count > 0)
				{
					foreach (Node n in nl[step])
					{
						load_neighbor_nodes(n , neighbor_nodes , skeleton_Nodes);
						foreach (Node n2 in neighbor_nodes)
						{
							if (n2.f_id == 0 && !n2.base_node)
							{
								n2.f_id = n.id;
								nl[1 - step].Add(n2);
							}
						}
					}
					nl[step].Clear();
					step = 1 - step;
				}

				nl[0].Clear();
				nl[1].Clear();
			}

			ArrayList processing_list = new ArrayList();
			bool goPath;
			int back_id = 0;
			int old_id = 0;
			int counter = 0;

			if (support_N_N)
			{
				// Each non-skeleton node searches outward through non-skeleton nodes, marking
				// visited ones with cluster_value -1 and back_father set to their predecessor. The
				// search stops at the first node that has a skeleton node in range.
				foreach (Node n in area_Nodes)
				{
					if (skeleton_Nodes.IndexOf(n) < 0)
					{
						counter++;
						g.Clear(Color.White);
						g.DrawString("Assigning task for nodes in the area.... " + counter.ToString(), textFont, br, 0, 0);

						nl[step].Add(n);
						processing_list.Add(n);
						goPath = false;

						while (nl[step].Count > 0)
						{
							foreach (Node n2 in nl[step])
							{
								load_neighbor_nodes(n2 , neighbor_nodes , area_Nodes );
								foreach (Node n3 in neighbor_nodes)
								{
									if (skeleton_Nodes.IndexOf(n3) < 0)
									{
										if (n3.cluster_value == 0)
										{
											n3.cluster_value = -1;
											n3.back_father = n2.id;
											nl[1 - step].Add(n3);
											processing_list.Add(n3);
										}
									}
									else
									{
										// The node touching the skeleton points at it, and the
										// walk back starts from that node's predecessor; old_id
										// holds the id the next node on the walk must point at.
										back_id = n2.back_father;
										if (n2.f_id > 0)
										{
											g.Clear(Color.White);
											g.DrawString("Conflict!!!", textFont, br, 0, 0);
										}
										n2.f_id = n3.id;
										old_id = n2.id;
										n2.cluster_value = 0;
										n2.back_father = 0;
										processing_list.Remove(n2);
										goPath = true;
										break;
									}
								}
								if (goPath)
									break;
							}
							if (goPath)
								break;
							nl[step].Clear();
							step = 1 - step;
						}

						nl[0].Clear();
						nl[1].Clear();
						// Reverses back_father links into f_id from the touching node back to n.
						// Example: n (id 5) reaches 8, 8 reaches 9, and 9 is in range of skeleton
						// node 2. Node 9 gets f_id 2, then 8 gets 9, then 5 gets 8, and the loop
						// stops when old_id is 5.
						if (goPath)
						{
							Node np = new Node();
							while (old_id != n.id)
							{
								foreach (Node n2 in processing_list)
									if (n2.id == back_id)
									{
										back_id = n2.back_father;
										if (n2.f_id > 0)
										{
											g.Clear(Color.White);
											g.DrawString("Conflict!!!", textFont, br, 0, 0);
										}
										n2.f_id = old_id;
										old_id = n2.id;
										n2.cluster_value = 0;
										np = n2;
										break;
									}
								processing_list.Remove(np);
							}
						}
						else
						{
							g.DrawString("Node " + n.id.ToString() + " - FAIL TO REACH THE SKELETON", textFont, br, 0, 0);
						}
						// Nodes that were searched but are not on the path get their markers
						// cleared before the next start node.
						foreach (Node n2 in processing_list)
						{
							n2.cluster_value = 0;
							n2.back_father = 0;
						}
						processing_list.Clear();
					}
				}
			}
			else
			{
				// Without support_N_N a single breadth-first tree over all area nodes gives each
				// node a fewest-hop route to the base node.
				step = 0;
				nl[step].Add(base_node);

				g.Clear(Color.White);
				g.DrawString("Assigning task for nodes (shortest path)", textFont, br, 0, 0);
				while (nl[step].Count > 0)
				{
					foreach (Node n in nl[step])
					{
						load_neighbor_nodes(n , neighbor_nodes , area_Nodes);
						foreach (Node n2 in neighbor_nodes)
						{
							if ((!n2.base_node) && (n2.f_id == 0))
							{
								nl[1 - step].Add(n2);
								n2.f_id = n.id;
							}
						}
					}
					nl[step].Clear();
					step = 1 - step;
				}
			}
		}

		/// <summary>
		/// Refills the caller's list in place with the nodes of node_list within n's communication
		/// range, so callers must finish reading it before the next call.
		/// </summary>
		private void load_neighbor_nodes(Node n, ArrayList neighbor_nodes, ArrayList node_list)
		{
			neighbor_nodes.Clear();
			foreach (Node n2 in node_list)
			{
				if (n.is_Communication_Boundary(n2.position))
					neighbor_nodes.Add(n2);
			}
		}

		/// <summary>
		/// Collects up to eight neighbours by flat index offsets, skipping any offset outside 0 to
		/// xmax * ymax - 1.
		/// </summary>
		private void load_neighbor(ImagePoint p, ArrayList neighbor)
		{
			neighbor.Clear();
			if (p.array_id - 1 >= 0)
				neighbor.Add(image[p.array_id - 1]);
			if (p.array_id + 1 < xmax * ymax)
				neighbor.Add(image[p.array_id + 1]);
			if (p.array_id - xmax >= 0)
				neighbor.Add(image[p.array_id - xmax]);
			if (p.array_id + xmax < xmax * ymax)
				neighbor.Add(image[p.array_id + xmax]);
			if (p.array_id - 1 - xmax >= 0)
				neighbor.Add(image[p.array_id - 1 - xmax]);
			if (p.array_id - 1 + xmax < xmax * ymax)
				neighbor.Add(image[p.array_id - 1 + xmax]);
			if (p.array_id + 1 - xmax >= 0)
				neighbor.Add(image[p.array_id + 1 - xmax]);
			if (p.array_id + 1 + xmax < xmax * ymax)
				neighbor.Add(image[p.array_id + 1 + xmax]);
		}

		/// <summary>
		/// Multi-source breadth-first spread over 4-neighbours with type above 0. The seeds are all
		/// cells with coding_value above 0, which load_Border sets to 1 on border cells. Each cell
		/// ends with one more than its step distance from the nearest border cell, so a cell two
		/// steps inside gets 3. A value is lowered, and the cell requeued, whenever a shorter route
		/// appears.
		/// </summary>
		private void assign_coding_value()
		{
			int step = 0;
			ArrayList[] nl=new ArrayList[2];
			nl[0] =new ArrayList();
			nl[1] =new ArrayList();
			for (int i = 0; i < xmax * ymax; i++)
				if (image[i].coding_value > 0)
					nl[step].Add(image[i]);

			while (nl[step].Count > 0)
			{
				foreach (ImagePoint p in nl[step])
				{
					if (p.array_id - 1 >= 0)
						if (image[p.array_id - 1].type > 0)
							if (image[p.array_id - 1].coding_value == 0 || 
								(image[p.array_id - 1].coding_value > image[p.array_id].coding_value + 1))
						{
							nl[1-step].Add(image[p.array_id - 1]);
							image[p.array_id - 1].coding_value = image[p.array_id].coding_value + 1;
						}
					if (p.array_id + 1 < xmax * ymax)
						if (image[p.array_id + 1].type > 0)
							if (image[p.array_id + 1].coding_value == 0 
								|| image[p.array_id + 1].coding_value > image[p.array_id].coding_value + 1)
						{
							nl[1-step].Add(image[p.array_id + 1]);
							image[p.array_id + 1].coding_value = image[p.array_id].coding_value + 1;
						}
					if (p.array_id - xmax >= 0)
						if (image[p.array_id - xmax].type > 0)
							if (image[p.array_id - xmax].coding_value == 0 
								|| image[p.array_id - xmax].coding_value > image[p.array_id].coding_value + 1)
						{
							nl[1-step].Add(image[p.array_id - xmax]);
							image[p.array_id - xmax].coding_value = image[p.array_id].coding_value + 1;
						}
					if (p.array_id + xmax < xmax * ymax)
						if (image[p.array_id + xmax].type > 0)
							if (image[p.array_id + xmax].coding_value == 0 
								|| image[p.array_id + xmax].coding_value > image[p.array_id].coding_value + 1)
						{
							nl[1-step].Add(image[p.array_id + xmax]);
							image[p.array_id + xmax].coding_value = image[p.array_id].coding_value + 1;
						}
				}
				nl[step].Clear();
                step = 1 - step;
			} 
			nl[0].Clear();
			nl[1].Clear();
		}

		/// <summary>
		/// A cell with coding_value above 1 becomes skeleton (type 4) when none of its eight
		/// neighbours has a larger coding_value, that is, when it sits on a ridge of distances from
		/// the border.
		/// </summary>
		private void clusters_generation()
		{
			ArrayList neighbor =new ArrayList();
			bool skeleton_point = false;
			for (int i = 0; i < xmax * ymax; i++)
			{
				if (image[i].coding_value > 1)
				{
					skeleton_point = true;
					load_neighbor(image[i] , neighbor);
					foreach (ImagePoint p in neighbor)
					{
						if (p.array_id >= 0 && p.array_id < xmax*ymax)
						{
							if (p.coding_value > image[i].coding_value)
							{
								skeleton_point = false;
								break;
							}
						}
						else
						{
							skeleton_point = false;
							break;
						}
					}
					if (skeleton_point)
					{
						image[i].type = 4;
						skeleton.Add(image[i]);
					}
				}
				// Indexes border_Nodes[0], so load_Border must have chosen at least one node. With
				// radius 5 this collects the cells whose coding_value is 5, four steps inside the
				// border.
				if (image[i].coding_value == ((Node)border_Nodes[0]).sensing_radius)
					optimal_border.Add(image[i]);
			}
		}

		/// <summary>
		/// Runs the skeleton stages in order; the Clear calls let it run again on the same image.
		/// </summary>
		public void load_Skeleton(Graphics g)
		{
			SolidBrush br = new SolidBrush(Color.Black);
			FontStyle style = new FontStyle();
			Font textFont = new Font(new FontFamily("Verdana"), 10, style);
			skeleton.Clear();
			skeleton_Nodes.Clear();
			optimal_border.Clear();
			g.Clear(Color.White);
			g.DrawString("Assigning code value....", textFont, br, 0, 0);
			assign_coding_value();
			g.Clear(Color.White);
			g.DrawString("Generating clusters....", textFont, br, 0, 0);
			clusters_generation();
			current_cluster = image_cluster_labelling();
			g.Clear(Color.White);
			g.DrawString("Filtering.... ", textFont, br, 0, 0);
			// Clusters are checked from the highest label down to 2, so filter never removes
			// cluster 1.
			for (; current_cluster>1; current_cluster--)
			{
				filter(current_cluster);
				g.Clear(Color.White);
				g.DrawString("Connecting skeleton clusters.... " + (current_cluster - 1).ToString(), textFont, br, 0, 0);
			}
			bool pass; Node close_node = new Node();
			// Chooses skeleton nodes greedily: a skeleton cell outside the communication range of
			// every chosen node adds its closest area node, marked 3 unless it already holds the
			// border value 1.
			foreach (ImagePoint p in skeleton)
			{
				pass = false;
				foreach (Node n in skeleton_Nodes)
				{
					if (n.is_Communication_Boundary(p.position))
					{
						pass = true;
						break;
					}
				}
				if (!pass)
				{
					close_node = closest_node(p.position);
					if (close_node.occupation != 1)
						close_node.occupation = 3;
					skeleton_Nodes.Add(close_node);
				}
			}
			if (base_node_flag)
			{
				if (skeleton_Nodes.IndexOf(base_node) < 0)
					skeleton_Nodes.Add(base_node);
			}
			// Each node cluster, from the highest label down to 2, is joined by
			// node_cluster_shelling to another cluster it can reach.
			current_cluster = node_cluster_labelling();
			for (; current_cluster>1; current_cluster--)
			{
				node_cluster_shelling(current_cluster);
				g.Clear(Color.White);
				g.DrawString("Connecting skeleton node clusters.... " + (current_cluster - 1).ToString(), textFont, br, 0, 0);
			}
		}

		/// <summary>
		/// Labels 8-connected groups of skeleton cells 1, 2, ... and returns the number of groups,
		/// or 0 when skeleton is empty. A cell is labelled when taken from the frontier, so it can
		/// be queued more than once; a repeat only writes the same label again.
		/// </summary>
		private int image_cluster_labelling()
		{
			int current_cluster_value = 1;
			int step = 0;
			ArrayList [] nl =new ArrayList[2];
			nl[0] =new ArrayList();
			nl[1] =new ArrayList();
			ArrayList neighbor =new ArrayList();

			foreach (ImagePoint p in skeleton)
				p.cluster_value = 0;

			foreach (ImagePoint p in skeleton)
			{
				if (p.cluster_value == 0)
				{
					nl[step].Add(p);
					while (nl[step].Count > 0)
					{
						foreach (ImagePoint p2 in nl[step])
						{
							p2.cluster_value = current_cluster_value;
							load_neighbor(p2 , neighbor);
							foreach (ImagePoint p3 in neighbor)
								if (p3.cluster_value == 0)
									if (p3.type == 4)
										nl[1 - step].Add(p3);
						}
						nl[step].Clear();
						step = 1 - step;

					}
					current_cluster_value++;
				}
			}
			return current_cluster_value - 1;
		}

		/// <summary>
		/// Same labelling over skeleton_Nodes, with nodes in communication range as neighbours. A
		/// neighbour is added only when its occupation is 3, so a skeleton node with another
		/// occupation gets a label only when the outer loop starts a group from it.
		/// </summary>
		private int node_cluster_labelling()
		{
			int current_cluster_value = 1;
			int step = 0;
			ArrayList [] nl = new ArrayList[2];
			nl[0] = new ArrayList();
			nl[1] = new ArrayList();
			ArrayList neighbor = new ArrayList();

			foreach (Node n in skeleton_Nodes)
				n.cluster_value = 0;

			foreach (Node n in skeleton_Nodes)
			{
				if (n.cluster_value == 0)
				{
					nl[step].Add(n);
					while (nl[step].Count > 0)
					{
						foreach (Node n2 in nl[step])
						{
							n2.cluster_value = current_cluster_value;
							load_neighbor_nodes(n2 , neighbor , area_Nodes);
							foreach (Node n3 in neighbor)
							{
								if (n3.cluster_value == 0)
									if (n3.occupation == 3)
									{
										nl[1 - step].Add(n3);
									}
							}
						}
						nl[step].Clear();
						step = 1 - step;

					}
					current_cluster_value++;
				}
			}
			return current_cluster_value - 1;
		}

		/// <summary>
		/// Scans the whole image for cells with this label. A group smaller than noise_filter (a
		/// single cell, with the default 2) goes back to covered type 2 and is dropped from
		/// skeleton.
		/// </summary>
		private void filter(int cluster_num)
		{
			ArrayList current_cluster =new ArrayList();
			for (int i = 0; i < xmax * ymax; i++)
				if (image[i].cluster_value == cluster_num)
					current_cluster.Add(image[i]);

			if (current_cluster.Count < noise_filter)
			{
				foreach (ImagePoint p in current_cluster)
				{
					p.cluster_value = 0;
					p.type = 2;
					skeleton.Remove(p);
				}
			}
		}
		
		/// <summary>
		/// Breadth-first search from every node of cluster_num through unlabelled nodes, which are
		/// marked -1 and given f_id of the node they came from, until it reaches a node with
		/// another positive label. The f_id chain from that node back into the cluster then becomes
		/// skeleton nodes, and the whole cluster takes the reached label. If nothing is reached,
		/// the -1 marks go back to 0.
		/// </summary>
		private void node_cluster_shelling(int cluster_num)
		{
			ArrayList[] nl = new ArrayList[2];
			nl[0] = new ArrayList();
			nl[1] = new ArrayList();
			ArrayList neighbor = new ArrayList();
			ArrayList needCheck = new ArrayList();
			ArrayList returnList = new ArrayList();
			int returnClusterValue = 0;
			bool breakL = false;
			int readStep = 0, goal = 0;

			foreach (Node n in area_Nodes)
			{
				if (n.cluster_value == cluster_num)
				{
					nl[readStep].Add(n);
					needCheck.Add(n);
					returnList.Add(n);
				}
			}
			while (nl[readStep].Count > 0)
			{
				foreach (Node n in nl[readStep])
				{
					load_neighbor_nodes(n , neighbor , area_Nodes);
					foreach (Node n2 in neighbor)
					{
						if (n2.cluster_value == 0)
						{
							n2.cluster_value = -1;
							n2.f_id = n.id;
							nl[1 - readStep].Add(n2);
							needCheck.Add(n2);
						}
						else
						{
							if (n2.cluster_value != -1 && n2.cluster_value != cluster_num)
							{
								n2.f_id = n.id;
								goal = n2.id;
								needCheck.Add(n2);
								returnClusterValue = n2.cluster_value;
								breakL = true;
								break;
							}
						}
					}
					if (breakL)
						break;
				}
				if (breakL)
					break;
				nl[readStep].Clear();
				readStep = 1 - readStep;
			}
			nl[0].Clear();
			nl[1].Clear();

			if (breakL)
			{
				// Each pass scans needCheck from the front for the current goal. Parents were
				// queued before their children, so targets move toward the front, and the nodes
				// reset to 0 on the way are search marks. Chain nodes already relabelled lie
				// behind the break, and cluster nodes reset here are relabelled by the loop after
				// this one.
				while (goal > 0)
				{
					
					foreach (Node n in needCheck)
					{
						if (n.id == goal)
						{
							goal = n.f_id;
							if (n.occupation != 1)
								n.occupation = 3;
							skeleton_Nodes.Add(n);
							n.cluster_value = returnClusterValue;
							break;
						}
						else
						{
							n.cluster_value = 0;
						}
						
					}
				}

				foreach (Node n in returnList)
				{
					n.cluster_value = returnClusterValue;
				}
			}
			else
			{
				foreach (Node n in needCheck)
					if (n.cluster_value == -1)
						n.cluster_value = 0;
			}
			needCheck.Clear();
			returnList.Clear();
		}

		/// <summary>
		/// Groups border cells into 8-connected components; border_cluster_value = 1 only marks a
		/// cell as visited. A component of at most gap_removal_level cells counts as a gap: from
		/// each of its cells a flood fill over 8-neighbours turns every reachable cell of type 0 or
		/// 1 into type 2, filling the hole it encloses. The cells stay in the border list.
		/// </summary>
		public void remove_gap(Graphics g)
		{
			SolidBrush br = new SolidBrush(Color.Black);
			FontStyle style = new FontStyle();
			Font textFont = new Font(new FontFamily("Verdana"), 10, style);
			g.Clear(Color.White);
			g.DrawString("Removing gaps smaller than...." + gap_removal_level.ToString(), textFont, br, 0, 0);
			int step = 0, step2 = 0;
			
			ArrayList [] nl = new ArrayList[2];
			ArrayList [] nl2= new ArrayList[2];
			nl[0] =new ArrayList();
			nl[1] =new ArrayList();
			nl2[0] =new ArrayList();
			nl2[1] =new ArrayList();
			ArrayList neighbor = new ArrayList();
			ArrayList effect = new ArrayList();


			foreach (ImagePoint p in border)
				p.border_cluster_value = 0;

			foreach (ImagePoint p in border)
			{
				if (p.border_cluster_value == 0)
				{
					nl[step].Add(p);
					while (nl[step].Count > 0)
					{
						foreach (ImagePoint p2 in nl[step])
						{
							p2.border_cluster_value = 1;
							effect.Add(p2);
							load_neighbor(p2 , neighbor);
							foreach (ImagePoint p3 in neighbor)
								if (p3.border_cluster_value == 0)
									if (p3.type == 1)
										nl[1 - step].Add(p3);
						}
						nl[step].Clear();
						step = 1 - step;
					}
					if (effect.Count > 0 && effect.Count <= gap_removal_level)
					{
						g.Clear(Color.White);
						g.DrawString("Removing gaps...." + effect.Count.ToString(), textFont, br, 0, 0);
						foreach (ImagePoint p2 in effect)
						{
							if (p2.type == 1)
							{
								p2.type = 2;
								nl2[step2].Add(p2);
								while (nl2[step2].Count > 0)
								{
									foreach (ImagePoint p3 in nl2[step2])
									{
										load_neighbor(p3 , neighbor);
										foreach (ImagePoint p4 in neighbor)
											if (p4.type <= 1)
											{
												p4.type = 2;
												nl2[1 - step2].Add(p4);
											}
									}
									nl2[step2].Clear();
									step2 = 1 - step2;
								}
							}
						}
					}
					effect.Clear();										
				}
			}
		}	

		/// <summary>
		/// Resets cells of types 1 to 3 to covered type 2 with zeroed values, while type 0 and
		/// skeleton cells (type 4) keep their type. Nodes with occupation 0 are left alone; all
		/// others return to 4 with their route fields cleared.
		/// </summary>
		public void clear_image()
		{
			if (image_load)
			{
				for (int i = 0; i < xmax * ymax; i++)
				{
					if (image[i].type > 0 && image[i].type < 4)
					{
						image[i].type = 2;
						image[i].coding_value = 0;
						image[i].cluster_value = 0;
						image[i].border_cluster_value = 0;
						image[i].fa_id = 0;
					}
				}
			}
			foreach (Node n in area_Nodes)
			{
				if (n.occupation != 0)
				{
					n.occupation = 4;
					n.cluster_value = 0;
					n.back_father = 0;
					n.f_id = 0;
					if (base_node_flag)
					{
						if (n != base_node)
							n.base_node = false;
					}
					else 
						n.base_node = false;
				}
			}
		}

		/// <summary>
		/// Euclidean distance between two points.
		/// </summary>
		private double distance(Point p1 , Point p2)
		{
			return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
		}
		/// <summary>
		/// A distance of -1 means "nothing chosen yet". With an empty area_Nodes a fresh Node
		/// is returned.
		/// </summary>
		private Node closest_node(Point p)
		{
			Node n = new Node();
			double d = -1;
			// Ties keep the earlier node in area_Nodes, since only a strictly smaller distance
			// replaces the choice.
			foreach (Node n2 in area_Nodes)
			{
				if (d >= 0)
				{
					if (d > distance(p , n2.position))
					{
						d = distance(p , n2.position);
						n = n2;
					}
				}
				else
				{
					d = distance(p , n2.position);
					n = n2;
				}
			}
			return n;
		}
		/// <summary>
		/// Draws an arrow from each node to its f_id parent when that parent is also in the list; a
		/// parent outside the list draws nothing.
		/// </summary>
		public void drawPath(Graphics g, ArrayList processing_list)
		{
			foreach (Node n in processing_list)
			{
				if (n.f_id != 0)
				{
					foreach (Node n2 in processing_list)
					{
						if (n2.id == n.f_id)
						{
							drawLink(g , n , n2);
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Red when both ends are skeleton nodes, lime green otherwise.
		/// </summary>
		public void drawLink(Graphics g, Node source, Node destination)
		{
			Pen p = Pens.LimeGreen;
			Pen p1 = Pens.Red;

			float x = destination.position.X , y = destination.position.Y;
			if (skeleton_Nodes.IndexOf(source) >= 0 && skeleton_Nodes.IndexOf(destination) >= 0)
				g.DrawLine(p1 , source.position.X , source.position.Y , destination.position.X , destination.position.Y);
			else
				g.DrawLine(p , source.position.X , source.position.Y , destination.position.X , destination.position.Y);
			
			// D is the direction from destination back toward source, so (A, B) is a unit vector
			// pointing away from the arrow tip. The two wings end 6 units back along it and 3
			// units to either side. For a source straight to the right, A = 1 and B = 0, giving
			// wing ends (x + 6, y + 3) and (x + 6, y - 3).
			double D = Math.Atan2(source.position.Y - destination.position.Y , source.position.X - destination.position.X);
			double A = Math.Cos(D) , B = Math.Sin(D);
			if (skeleton_Nodes.IndexOf(source) >= 0 && skeleton_Nodes.IndexOf(destination) >= 0)
			{
				g.DrawLine(p1 , x , y , x + (float)(6 * A - 3 * B) , y + (float)(6 * B + 3 * A));
				g.DrawLine(p1 , x , y , x + (float)(6 * A + 3 * B) , y - (float)(3 * A - 6 * B));
			}
			else
			{
				g.DrawLine(p , x , y , x + (float)(6 * A - 3 * B) , y + (float)(6 * B + 3 * A));
				g.DrawLine(p , x , y , x + (float)(6 * A + 3 * B) , y - (float)(3 * A - 6 * B));
			}
		}
		
		/// <summary>
		/// Follows each area node's f_id chain by id lookup in area_Nodes until it meets a node
		/// with f_id 0, and reports that root; base_id ends as the root of the last chain followed.
		/// Each step scans the whole list, so the cost grows with node count times path length.
		/// </summary>
		public void check_sub_routes(Graphics g)
		{
			SolidBrush br = new SolidBrush(Color.Black);
			FontStyle style = new FontStyle();
			Font textFont = new Font(new FontFamily("Verdana"), 10, style);
			
			int base_id = 0;
			int back_id;
			foreach (Node n in area_Nodes)
			{
				back_id = n.f_id;
				while (back_id > 0)
				{
					foreach (Node n2 in area_Nodes)
					{
						if (n2.id == back_id)
						{
							back_id = n2.f_id;
							if (back_id == 0)
							{
								g.Clear(Color.White);
								g.DrawString("Checking path of node " + n.id.ToString() + "..... Success!!!", textFont, br, 0, 0);
								base_id = n2.id;
							}

							break;
						}
					}
				}
			}
			g.Clear(Color.White);
			g.DrawString("BASE = " + base_id.ToString() + ". All sub-routes are very GOOD.", textFont, br, 0, 0);
		}

		/// <summary>
		/// Same chain walk restricted to skeleton_Nodes, for the tree built over them.
		/// </summary>
		public void check_main_route(Graphics g)
		{
			SolidBrush br = new SolidBrush(Color.Black);
			FontStyle style = new FontStyle();
			Font textFont = new Font(new FontFamily("Verdana"), 10, style);
			int base_id = 0;
			int back_id;
			foreach (Node n in skeleton_Nodes)
			{
				back_id = n.f_id;
				while (back_id > 0)
				{
					foreach (Node n2 in skeleton_Nodes)
					{
						if (n2.id == back_id)
						{
							back_id = n2.f_id;
							if (back_id == 0)
							{
								g.Clear(Color.White);
								g.DrawString("Checking path of node " + n.id.ToString() + "..... Success!!!", textFont, br, 0, 0);
								base_id = n2.id;
							}
							break;
						}
					}
				}
			}
			g.Clear(Color.White);
			g.DrawString("BASE = " + base_id.ToString() + ". The main-route is very GOOD.", textFont, br, 0, 0);
		}
		/// <summary>
		/// Reports node counts and grid size; the base id is that of the first area node with its
		/// base_node flag set, or 0 if none has it.
		/// </summary>
		public string statistic()
		{
			int base_id = 0;
			foreach (Node n in area_Nodes)
			{
				if (n.base_node)
				{
					base_id = n.id;
					break;
				}
			}
			return "Total " + nodeArray.Count.ToString() + " sensor nodes in area (" + xmax + "," + ymax + "). " + area_Nodes.Count.ToString() + " nodes are deployed, in which, " + border_Nodes.Count.ToString() + " nodes are ON. Base station = " + base_id + ".";
		}

		/// <summary>
		/// Refits border coverage to the optimal_border ring from load_Skeleton. Previous border
		/// nodes return to occupation 4, then ring cells are covered greedily as in load_Border:
		/// each uncovered cell adds its closest area node with occupation 1.
		/// </summary>
		public void border_optimum(Graphics g)
		{
			bool in_node_land;
			Node close_node = new Node();

			foreach (Node n in border_Nodes)
			{
				n.occupation = 4;
			}
			border_Nodes.Clear();

			foreach (ImagePoint p in optimal_border)
			{
				in_node_land = false;
				foreach (Node n2 in border_Nodes)
				{
					if (n2.is_Sensing_Boundary(p.position))
					{
						in_node_land = true;
						break;
					}
				}
				if (!in_node_land)
				{
					close_node = closest_node(p.position);
					close_node.occupation = 1;
					border_Nodes.Add(close_node);
				}
			}
		}
	}
}
