using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace Wotansauge
{
    /// <summary>
    /// Base class for NPCs, strongly based off of terraria
    /// </summary>
    abstract public class NPC : Entity
    {
        /// <summary>
        /// How close you need to be for the NPC to detect you
        /// </summary>
        public int detectionRange;

        /// <summary>
        /// A timer for wandering
        /// </summary>
        public int wanderTimer;

        /// <summary>
        /// The odds of detecting the player
        /// </summary>
        public int shortSightedness;
        
        /// <summary>
        /// When true, the NPC will randomly wander out of view, occaisionally coming back
        /// </summary>
        public bool wanders;

        /// <summary>
        /// When true, the NPC will instantly see the player within range
        /// </summary>
        public bool ignoresObstacles;

        /// <summary>
        /// When true, the NPC can freely be anywhere on rail tiles
        /// </summary>
        public bool ignoreRails = false;

        /// <summary>
        /// When true, the NPC ignores pillar-like obstructions in determining whether to see the player
        /// </summary>
        public bool seeThrough;

        /// <summary>
        /// When true, the NPC will go after the closest creature, if not the player
        /// </summary>
        public bool attacksOthers;

        /// <summary>
        /// When true, the NPC will avoid attacking other NPCs of the same type
        /// </summary>
        public bool ignoreOwnSpecies;

        /// <summary>
        /// When true, the NPC looks for other creatures even while it sees the player
        /// </summary>
        public bool prioritizeEnemies;

        /// <summary>
        /// The time between wander attempts
        /// </summary>
        public int minWanderTimer = 5;

        /// <summary>
        /// The max time between wander attempts
        /// </summary>
        public int maxWanderTimer = 10;

        /// <summary>
        /// The target that the NPC will actively pursue (or wander from) each update 
        /// </summary>
        public Entity target;

        /// <summary>
        /// The distance with which the NPC can detect obstructions and which entities are the player
        /// </summary>
        public int spatialAwareness = 2;

        /// <summary>
        /// The likelyhood of the item dropping (1/x)
        /// </summary>
        public int dropChance = 1;

        /// <summary>
        /// When true, the NPC is animated until it has reached its destination
        /// </summary>
        public bool doAnimation = true;

        /// <summary>
        /// The NPC's path to follow
        /// </summary>
        public List<Point> path = new List<Point>();
        
        /// <summary>
        /// An internal value for cooldown
        /// </summary>
        private float actualUpdateMax;

        /// <summary>
        /// An internal value for wandering
        /// </summary>        
        private float wanderTimerLim;

        /// <summary>
        /// An internal value for detection
        /// </summary>
        private float actualDetectionRange;

        /// <summary>
        /// When true, the NPC is capable of interacting
        /// </summary>
        public bool hostile = true;

        /// <summary>
        /// When true, the NPC is moved normally
        /// </summary>
        public bool canMove = true;

        /// <summary>
        /// A multiplier to the cooldown time between updates
        /// </summary>
        public float updateMultiplier = 1f;

        /// <summary>
        /// When true, the NPC sees the player
        /// </summary>
        public bool SeenPlayer
        {
            // False whenever Main.invisible is set; otherwise the player gets the same range and
            // line-of-sight test as any other target.
            get => !Main.invisible && Sighted(Main.player);
        }

        /// <summary>
        /// How hard the NPC can hit a block
        /// </summary>
        public float minePower = 1f;

        public override void Load()
        {
            base.Load();
            // Starts the update counter at a random value in [0, updateMax), so NPCs loaded
            // together are out of step. A negative updateMax makes Random.Next throw.
            update = Main.rand.Next((int)updateMax);
            target = Main.player;
            // Snapshots the base cooldown and range. ResetEffects copies them back, so any change
            // to updateMax or detectionRange made after Load lasts only until the next reset.
            actualUpdateMax = updateMax;
            actualDetectionRange = detectionRange;
            direction = new Point(1);
        }

        public override void ResetEffects()
        {
            // Undoes the shrink that PreUpdate applies to detectionRange when the target is
            // behind.
            updateMax = actualUpdateMax;
            detectionRange = (int)actualDetectionRange;
            base.ResetEffects();
        }

        public override void Hit(float damage)
        {
            base.Hit(damage);
            // Random.Next's upper bound is exclusive, so the jitter is -8 to 7 pixels times scale;
            // at scale 2 that is -16 to 14.
            visualPosition += new Vector2(Main.rand.Next(-8, 8) * scale, Main.rand.Next(-8, 8) * scale);
        }

        /// <summary>
        /// Checks whether the NPC can see the thing in question and if it's able to move to it
        /// </summary>
        /// <param name="t">The target</param>
        public bool Sighted(Thing t)
        {
            // Range is Euclidean distance in tiles. Beyond detectionRange nothing else is checked.
            var distance = Vector2.Distance(t.position.ToVector2(), position.ToVector2());
            if (distance > detectionRange)
            {
                return false;
            }

            // Either flag skips the tile scan entirely, so both see through walls as well as
            // pillars while in range.
            if (ignoresObstacles || seeThrough)
            {
                return true;
            }

            // One sample per tile of distance. At distance 5, i takes 0, 0.2, 0.4, 0.6 and 0.8, so
            // the target's own tile (i = 1) is never sampled. At distance 0 the step is infinite
            // and only the NPC's own tile is checked.
            var div = 1f / distance;

            // Goes through precdeiding points on line segemnt between NPC and target
            for (float i = 0; i < 1f; i += div)
            {
                var pos = new Vector2(MathHelper.Lerp(position.X, t.position.X, i), MathHelper.Lerp(position.Y, t.position.Y, i));

                // Grabs tiles at each rounding direction along the point
                var pointA = new Point((int)Math.Floor(pos.X), (int)Math.Floor(pos.Y));
                // Checking both the floored and the ceilinged tile means a line that grazes a wall
                // corner counts as blocked.
                var pointB = new Point((int)Math.Ceiling(pos.X), (int)Math.Ceiling(pos.Y));

                var tileA = Tile.ReturnTile(pointA).type;
                var tileB = Tile.ReturnTile(pointB).type;

                // Obscured tiles block only when the target is farther than spatialAwareness;
                // Impassable tiles block at any distance.
                if (tileA == Tile_Type.Impassable || (distance > spatialAwareness && tileA == Tile_Type.Obscured))
                {
                    return false;
                }
                else if (tileB == Tile_Type.Impassable || (distance > spatialAwareness && tileB == Tile_Type.Obscured))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// BFS algorithm for finding the best path, assuming that impassable tiles are insurmountable.
        /// </summary>
        public virtual List<Point> FindPath(Point destination)
        {
            List<Tile> sample;
            // Immediately returns the shortest line of path if it ignores obsctales and moves one space one unit each time towards target
            if (ignoresObstacles)
            {
                // This path ignores tile types. It steps along X first, then Y, one tile per
                // entry, and includes the start: (0,0) to (2,1) gives (0,0), (1,0), (2,0), (2,1).
                // It is capped at 100 steps, so a farther destination gives a path that stops
                // short of it.
                var pos = this.position;
                var returner = new List<Point>() { pos };
                for (int i = 0; i < 100; i++)
                {
                    if (destination.X < pos.X)
                    {
                        pos.X--;
                    }
                    else if (destination.X > pos.X)
                    {
                        pos.X++;
                    }
                    else if (destination.Y < pos.Y)
                    {
                        pos.Y--;
                    }
                    else if (destination.Y > pos.Y)
                    {
                        pos.Y++;
                    }
                    returner.Add(pos);
                    if (pos == destination)
                    {
                        break;
                    }
                }
                return returner;
            }
            else
            {
                // The search runs backwards from the destination. The destination gets pathIndex
                // 0, and wave i marks newly reached tiles with i, so a tile's index is its step
                // count from the destination.
                sample = new List<Tile>() { Tile.ReturnTile(destination) };
                sample[0].pathIndex = 0;
                var reachedOrigin = false;
                // The wave limit uses integer division: detectionRange 10 allows waves 1 to 49.
                // The loop stops early once the NPC's own tile is reached.
                for (int i = 1; i < (detectionRange * detectionRange) / 2 && !reachedOrigin; i++)
                {
                    // Goes through each tile in the region returning from target to origin and adds tiles into the path if they're not already there and not impassable
                    var buffer = sample.ToArray();
                    // buffer is a snapshot, so tiles added in this wave are not expanded until the
                    // next one. That keeps each index equal to the step count.
                    foreach (var tile in buffer)
                    {
                        // Only tiles closer than detectionRange to the NPC are expanded, so the
                        // search cannot leave that circle.
                        if (Vector2.Distance(tile.position.ToVector2(), position.ToVector2()) < detectionRange)
                        {
                            var upNeighbor = Tile.ReturnTile(tile.position + new Point(0, -1));
                            var downNeighbor = Tile.ReturnTile(tile.position + new Point(0, 1));
                            var leftNeighbor = Tile.ReturnTile(tile.position + new Point(-1, 0));
                            var rightNeighbor = Tile.ReturnTile(tile.position + new Point(1, 0));
                            // The NPC's tile is tested before the Impassable checks, so it is
                            // reached whatever its type. It is appended last, which the retrace
                            // below relies on. break leaves only the foreach; reachedOrigin ends
                            // the outer loop.
                            if (upNeighbor.position == position)
                            {
                                if (upNeighbor.pathIndex != 0)
                                    upNeighbor.pathIndex = i;
                                sample.Add(upNeighbor);
                                reachedOrigin = true;
                                break;
                            }
                            if (downNeighbor.position == position)
                            {
                                if (downNeighbor.pathIndex != 0)
                                    downNeighbor.pathIndex = i;
                                sample.Add(downNeighbor);
                                reachedOrigin = true;
                                break;
                            }
                            if (leftNeighbor.position == position)
                            {
                                if (leftNeighbor.pathIndex != 0)
                                    leftNeighbor.pathIndex = i;
                                sample.Add(leftNeighbor);
                                reachedOrigin = true;
                                break;
                            }
                            if (rightNeighbor.position == position)
                            {
                                if (rightNeighbor.pathIndex != 0)
                                    rightNeighbor.pathIndex = i;
                                sample.Add(rightNeighbor);
                                reachedOrigin = true;
                                break;
                            }

                            // Each tile is added once, with the first wave that reaches it.
                            // Impassable tiles are never added, so they never get an index.
                            if (!sample.Contains(upNeighbor) && upNeighbor.type != Tile_Type.Impassable)
                            {
                                upNeighbor.pathIndex = i;
                                sample.Add(upNeighbor);
                            }
                            if (!sample.Contains(downNeighbor) && downNeighbor.type != Tile_Type.Impassable)
                            {
                                downNeighbor.pathIndex = i;
                                sample.Add(downNeighbor);
                            }
                            if (!sample.Contains(leftNeighbor) && leftNeighbor.type != Tile_Type.Impassable)
                            {
                                leftNeighbor.pathIndex = i;
                                sample.Add(leftNeighbor);
                            }
                            if (!sample.Contains(rightNeighbor) && rightNeighbor.type != Tile_Type.Impassable)
                            {
                                rightNeighbor.pathIndex = i;
                                sample.Add(rightNeighbor);
                            }
                        }
                    }
                }

                // Plots the shortest path back by reading the values and retracing until a value is less
                var returner = new List<Tile>() { sample[sample.Count - 1] };

                // The retrace starts at the last tile added. That is the NPC's tile if it was
                // reached; otherwise it is a frontier tile, which the position check below
                // rejects. Each step moves to a neighbour with a smaller non-negative index,
                // trying up, down, left and right in that order, until it reaches index 0 (the
                // destination).
                while (returner[returner.Count - 1].pathIndex > 0)
                {
                    var current = returner[returner.Count - 1];
                    var upNeighbor = Tile.ReturnTile(current.position + new Point(0, -1));
                    var downNeighbor = Tile.ReturnTile(current.position + new Point(0, 1));
                    var leftNeighbor = Tile.ReturnTile(current.position + new Point(-1, 0));
                    var rightNeighbor = Tile.ReturnTile(current.position + new Point(1, 0));
                    if (upNeighbor.pathIndex > -1 && upNeighbor.pathIndex < current.pathIndex)
                    {
                        returner.Add(upNeighbor);
                    }
                    else if (downNeighbor.pathIndex > -1 && downNeighbor.pathIndex < current.pathIndex)
                    {
                        returner.Add(downNeighbor);
                    }
                    else if (leftNeighbor.pathIndex > -1 && leftNeighbor.pathIndex < current.pathIndex)
                    {
                        returner.Add(leftNeighbor);
                    }
                    else if (rightNeighbor.pathIndex > -1 && rightNeighbor.pathIndex < current.pathIndex)
                    {
                        returner.Add(rightNeighbor);
                    }
                }

                // Clears the pathing values
                var maxY = Main.map.GetUpperBound(0);
                var maxX = Main.map.GetUpperBound(1);
                // Main.map is indexed [Y, X]. Every tile's pathIndex goes back to -1. The retrace
                // treats -1 as unvisited, so an index left behind would mislead a later search.
                for (int i = Main.map.GetLowerBound(0); i <= maxY; i++)
                {
                    for (int j = Main.map.GetLowerBound(1); j <= maxX; j++)
                    {
                        Main.map[i, j].pathIndex = -1;
                    }
                }
                // An empty list means no path was found within range. Otherwise the list runs from
                // the NPC's own tile to the destination.
                if (returner[0].position != position)
                {
                    return new List<Point>();
                }
                else
                {
                    var final = new List<Point>();
                    foreach (var item in returner)
                    {
                        final.Add(item.position);
                    }
                    return final;
                }
            }
        }

        public override void Kill(Thing killer)
        {
            Main.npcs.Remove(this);
            // Drops with probability 1/dropChance: 1 always drops and 4 gives 25%. Random.Next(0)
            // returns 0, so dropChance 0 also always drops; a negative value throws.
            if (item != null && Main.rand.Next(dropChance) == 0)
            {
                Item.NewItem<Items.Wood>(position, item.GetType().FullName);
            }
        }

        public override void PreUpdate(GameTime gameTime)
        {
            base.PreUpdate(gameTime);
            // Checks whether obstacles will block vision
            if (target != null && hostile && spatialAwareness < detectionRange)
            {
                // flip set means facing left, so a target to the right is behind. A target behind
                // is noticed only within spatialAwareness until ResetEffects restores the range.
                // The spatialAwareness < detectionRange guard keeps this from ever enlarging the
                // range.
                if (flip)
                {
                    if (target.position.X > position.X)
                    {
                        detectionRange = spatialAwareness;
                    }
                }
                else
                {
                    if (target.position.X < position.X)
                    {
                        detectionRange = spatialAwareness;
                    }
                }
            }

            // Clearing railed here lets Update take the AI branch instead of the rail branch that
            // discards the path.
            if(ignoreRails) { railed = false; }
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // Returning here also skips EnterPlayer and Animation.
            if (!Main.doAI) { return; }

            if (canInteract && !railed)
            {
                // Finds the closest NPC the NPC can see
                var sighted = false;
                // Other NPCs are scanned when attacksOthers is set and the player is unseen, and
                // always when prioritizeEnemies is set. Sighted applies detectionRange. If nothing
                // is sighted, target keeps its previous value.
                if ((attacksOthers && !SeenPlayer) || prioritizeEnemies)
                {
                    var closest = float.MaxValue;
                    foreach (var npc in Main.npcs)
                    {
                        if (npc != this)
                        {
                            // Species means the exact runtime type, so a subclass counts as a
                            // different species.
                            if (!ignoreOwnSpecies || npc.GetType() != this.GetType())
                            {
                                var targetDistance = Vector2.Distance(npc.position.ToVector2(), position.ToVector2());
                                // <= lets a later NPC at equal distance replace an earlier one.
                                if (Sighted(npc) && targetDistance <= closest)
                                {
                                    closest = targetDistance;
                                    target = npc;
                                    sighted = true;
                                }
                            }
                        }
                    }
                }
                

                // If a path is planned, go into patrol mode, otherwise wander randomly/find the player
                if (path.Count > 0)
                {
                    // && binds tighter than ||. The NPC replans whenever the player is seen.
                    // Otherwise it replans with odds 1/shortSightedness when another creature is
                    // sighted and the path no longer ends on it. A shortSightedness of 0 or 1
                    // means always; a negative value throws.
                    if (hostile && SeenPlayer || attacksOthers && sighted && path[path.Count - 1] != target.position && Main.rand.Next(shortSightedness) == 0 && target != null)
                    {
                        // Unless prioritizeEnemies is set, a seen player overrides any NPC target.
                        if (!prioritizeEnemies && SeenPlayer && Main.player != null)
                        {
                            target = Main.player;
                        }
                        path = FindPath(target.position);
                        if (path.Count > 0)
                        {
                            // FindPath's first point is the NPC's own tile.
                            path.RemoveAt(0);
                        }

                    }

                    var goodMoving = true;
                    if (path.Count > 0)
                    {
                        if (ignoresObstacles)
                        {

                            // An Impassable next tile is mined with minePower instead of entered,
                            // and update is set to 0. The point stays in the path, so the NPC
                            // keeps hitting it on later updates until the tile changes type.
                            if (Tile.ReturnTile(path[0]).type == Tile_Type.Impassable)
                            {
                                Tile.ReturnTile(path[0]).Hit(this, minePower);
                                update = 0f;
                            }
                            else
                            {
                                // The result of Move is ignored here, so a refused move still
                                // consumes the point.
                                Move(path[0]); path.RemoveAt(0);
                            }
                        }
                        else
                        {
                            // The point is removed whether or not Move succeeds. A failed move
                            // drops the rest of the path below.
                            goodMoving = Move(path[0]);
                            path.RemoveAt(0);
                        }
                    }
                    if (!goodMoving)
                    {
                        path = new List<Point>();
                    }
                    if (doAnimation)
                    {
                        // Raising frame.Y above 0 is what lets Animation advance frames.
                        frame.Y++;
                    }
                }
                else if (hostile && SeenPlayer || attacksOthers && sighted && Main.rand.Next(shortSightedness) == 0)
                {
                    // This is the same test as the replan above, without the path-end check. The
                    // new path keeps the NPC's own tile as its first point.
                    if (!prioritizeEnemies && SeenPlayer && Main.player != null)
                    {
                        target = Main.player;
                    }
                    path = FindPath(target.position);

                }

                else
                {
                    // wanderTimerLim starts at 0, so a wandering NPC picks its first spot on its
                    // first idle update.
                    wanderTimer++;
                    if (wanderTimer > wanderTimerLim && wanders)
                    {
                        // Candidates come from a square of ±2·detectionRange (upper bound
                        // exclusive). Sighted only accepts tiles within detectionRange, so many
                        // draws are rejected. After 100 failures the last candidate is used
                        // anyway.
                        var range = detectionRange * 2;
                        Tile t = Tile.ReturnTile(position);
                        for (int i = 0; i < 100; i++)
                        {
                            t = Tile.ReturnTile(position + new Point(Main.rand.Next(-range, range), Main.rand.Next(-range, range)));
                            // Wandering resets the target to the player.
                            target = Main.player;
                            if (t.type != Tile_Type.Impassable && Sighted(t))
                            {
                                break;
                            }
                        }
                        path = FindPath(t.position);
                        // The limit is counted in updates: the defaults give 300 to 599. Equal
                        // bounds yield that value; a max below the min throws.
                        wanderTimerLim = Main.rand.Next(60 * minWanderTimer, 60 * maxWanderTimer);
                        wanderTimer = 0;
                    }
                }
            }
            else if (railed)
            {
                // No path is kept while railed.
                path = new List<Point>();
            }
            // These run on every AI update, whether or not the NPC could interact.
            EnterPlayer();
            Animation();
        }

        /// <summary>
        /// Hits the player and recharges the NPC
        /// </summary>
        public virtual void EnterPlayer()
        {
            if (hostile && target != null && canInteract)
            {
                // Hits the player if they're in the same position
                if (position == target.position && Main.rand.Next(4) < 3)
                {
                    // On a shared tile a hit lands 3 times in 4. Both counters are pushed back:
                    // this NPC's by four of its updateMax, the target's by two of its own.
                    update -= updateMax * 4;
                    // target can be any Entity, not only the player.
                    target.Hit(1f);
                    visualPosition += new Vector2(Main.rand.Next(-8, 8) * scale, Main.rand.Next(-8, 8) * scale);
                    target.update -= target.updateMax * 2;
                }

                // Swaps the focus back on the player if it's dead - retains the NPC's ability to attack others
                if (target.health <= 0f)
                {
                    target = Main.player;
                }
            }
        }

        /// <summary>
        /// Incremenets the frame every X amount - hard to read, but fun
        /// </summary>
        public virtual void Animation()
        {
            // Frames go 1, 2, 3, 0 and stop at 0 until frame.Y is raised again. The step comes
            // every (int)(updateMax / 4) counts: updateMax 20 gives every 5. With updateMax below
            // 4 the divisor is 0, floating % 0 gives NaN, and frames never advance.
            if (frame.Y > 0 && update % ((int)(updateMax / 4f)) == 0f)
            {
                frame.Y = frame.Y >= 3 ? 0 : frame.Y + 1;
            }
        }

        /// <summary>
        /// Adds an NPC to the game
        /// </summary>
        public static NPC NewNPC<T>(Point pos, string directFromName = "") where T : NPC, new()
        {
            // Main.map is [Y, X]. Spawn points outside the map are clamped to the nearest edge
            // tile.
            pos.X = MathHelper.Clamp(pos.X, 0, Main.map.GetLength(1) - 1);
            pos.Y = MathHelper.Clamp(pos.Y, 0, Main.map.GetLength(0) - 1);
            NPC npc;
            if (directFromName == "")
            {
                npc = new T();
            }
            else
            {
                // Type.GetType needs a namespace-qualified name, and an assembly-qualified one for
                // types in other assemblies. An unknown name returns null, and CreateInstance then
                // throws.
                npc = (NPC)Activator.CreateInstance(Type.GetType(directFromName));
            }
            // position must be set before Load, which derives visualPosition from it.
            npc.position = pos;
            npc.Load();
            Main.npcs.Add(npc);
            return npc;
        }

        public override bool Move(int x, int y)
        {
            // When canMove is false, base.Move never runs.
            return canMove && base.Move(x, y);
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            base.Draw(gameTime, spriteBatch);
        }
    }
}
