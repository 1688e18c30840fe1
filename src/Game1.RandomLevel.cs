/*
 * Generates a random level by placing every kind of object in a fixed order, each step reading
 * what the earlier steps produced. It picks a seasonal theme, sets the enter and exit holes at two
 * different corners and walks a grid path between them, redoing the whole path until it has enough
 * single-tile spots and strays far enough from the holes' shared edge. Log chains and shrubs are
 * then kept off the path, compacted to the front of their arrays, and counted in MaxLog and
 * MaxShrub. Flowers and flames are put on path spots, then enemy fans, wheels, zones and lights
 * follow. The shared Pass field is reused throughout as the accept or retry flag, and k carries
 * the count of unused path spots from path building into flower and flame placement.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Blow
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Methods

        /// <summary>
        /// Slots in Shrubs, Logs, Flowers, Flames and Fans are filled by taking the first inactive
        /// entry, so anything still active in them beforehand stays in place. Only Paths is cleared
        /// here. Wheels and Zones are addressed directly by index, and so are Effects.
        /// </summary>
        private void BuildRandomLevel( )
        {
            // These counters are reused for different jobs. i is the path run length, then the
            // number of tiles touching a grid cell, then the logs per chain, then the extra light
            // count. j is the enter corner, then a turnSpots index. k is the exit corner, then the
            // number of unused turnSpots entries.
            int i = 0;
            int j = 0;
            int k = 0;
            int activeCount = 0;

            // Per-chain settings for the log chains: the heading in degrees, its change per log,
            // and the size factor shared by every log and shrub of the chain.
            float angleStep = 0;
            float angle = 0;
            float scale = 0;

            Vector2 v = new Vector2( 0, 0 );
            // Holds the position of the last active path tile found touching the current grid cell
            // during the spot scan.
            Vector2 pathPosition = ZeroVector;
            Vector2 fanTarget = new Vector2( 0, 0 );
            // Path spots collected after each path attempt, at most 50 slots. An entry equal to
            // ZeroVector counts as empty. turnSpotUsed marks spots a flower or flame has already
            // taken or rejected.
            Vector2[] turnSpots = new Vector2[50];
            bool[] turnSpotUsed = new bool[50];

            // Months 0 to 2 map to Spring, 3 to 5 to Summer and 6 to 8 to Autumn. Any other value,
            // including a negative one, falls through to Winter.
            if ( LevelStats.Month >= 0 && LevelStats.Month <= 2 )
                LoadTheme( TypeOfTheme.Spring );
            else if ( LevelStats.Month >= 3 && LevelStats.Month <= 5 )
                LoadTheme( TypeOfTheme.Summer );
            else if ( LevelStats.Month >= 6 && LevelStats.Month <= 8 )
                LoadTheme( TypeOfTheme.Autumn );
            else
                LoadTheme( TypeOfTheme.Winter );

            // Corner codes are 0 for top left, 1 for top right, 2 for bottom left, and anything
            // else for bottom right. Holes sit 32 in from the side edge and 96 in from the top or
            // bottom edge.
            j = MyMath.GetRandomInteger( 0, 3 );
            if ( j == 0 )
                EnterHole.Position = new Vector2( Left + 32, Top + 96 );
            else if ( j == 1 )
                EnterHole.Position = new Vector2( Right - 32, Top + 96 );
            else if ( j == 2 )
                EnterHole.Position = new Vector2( Left + 32, Bottom - 96 );
            else
                EnterHole.Position = new Vector2( Right - 32, Bottom - 96 );
            // Texture widths are integers, so this is integer division: a 100-pixel hole image
            // gives a radius of 25.
            EnterHole.Boundry.Radius = imagehole.Width / 4;
            EnterHole.Boundry.Center = new Vector3( EnterHole.Position, 0 );

            // Redraws until the exit corner differs from the enter corner, so the two holes never
            // coincide and the path loop below always has somewhere to walk to.
            do
            {
                k = MyMath.GetRandomInteger( 0, 3 );
            }
            while ( k == j );

            if ( k == 0 )
                ExitHole.Position = new Vector2( Left + 32, Top + 96 );
            else if ( k == 1 )
                ExitHole.Position = new Vector2( Right - 32, Top + 96 );
            else if ( k == 2 )
                ExitHole.Position = new Vector2( Left + 32, Bottom - 96 );
            else
                ExitHole.Position = new Vector2( Right - 32, Bottom - 96 );
            ExitHole.Boundry.Radius = imagehole.Width / 4;
            ExitHole.Boundry.Center = new Vector3( ExitHole.Position, 0 );

            // The rift is drawn at the exit hole.
            Rift.Position = ExitHole.Position;

            // Each pass of this loop builds one complete candidate path from scratch. The loop
            // repeats until the spot count and spread checks at the bottom are both met.
            do
            {
                // Starting with i at 0 forces a fresh direction and run length on the first step.
                i = 0;
                TypeOfDirection direction = TypeOfDirection.Right;
                v = EnterHole.Position;
                // The walker's probe is a 32 by 32 box, smaller than the 64 by 64 box each path
                // tile gets.
                BoundingBox box = new BoundingBox();
                box.Min = new Vector3( v.X - 16, v.Y - 16, 0 );
                box.Max = new Vector3( v.X + 16, v.Y + 16, 0 );

                // Throws away the tiles laid by the previous failed attempt.
                for ( int a = 0; a < Paths.Length; a++ )
                    Paths[ a ].Active = false;

                // Spot data is cleared as well, because a failed attempt may have filled it.
                for ( int a = 0; a < turnSpots.Length; a++ )
                {
                    turnSpots[ a ] = ZeroVector;
                    turnSpotUsed[ a ] = false;
                }

                k = 0;
                // spread records how far the walker strays from the edge line that both holes
                // share. It stays meaningful only when the holes are on a common edge.
                float spread = 0;

                // Each iteration moves the walker one 64-pixel grid step and may lay a tile there.
                // The walk ends when the probe box touches the exit hole sphere, with no cap on
                // the number of steps.
                do
                {
                    // A new direction and run length are chosen only after the previous run has
                    // counted down to zero.
                    if ( i == 0 )
                    {
                        // Because the holes sit at different corners, exactly one of the four
                        // cases below applies. A direction leading straight away from the exit is
                        // rejected and redrawn. The direction toward the exit gets a short run of
                        // 1 to 2 steps, while a sideways one gets 2 to 8. For example, with the
                        // exit straight below, Up is redrawn, Down runs 1 to 2 and Left or Right
                        // runs 2 to 8.
                        do
                        {
                            Pass = true;

                            direction = ( TypeOfDirection )MyMath.GetRandomInteger( 0, 3 );

                            // Covers an exit lying below the entry, whether in the same column or
                            // diagonally below.
                            if ( ( ExitHole.Position.X == EnterHole.Position.X && ExitHole.Position.Y > EnterHole.Position.Y ) ||
                                ( ExitHole.Position.Y > EnterHole.Position.Y && ExitHole.Position.X > EnterHole.Position.X ) ||
                                ( ExitHole.Position.Y > EnterHole.Position.Y && ExitHole.Position.X < EnterHole.Position.X ) )
                            {
                                if ( direction == TypeOfDirection.Up )
                                    Pass = false;
                                if ( direction == TypeOfDirection.Down )
                                    i = MyMath.GetRandomInteger( 1, 2 );
                                else
                                    i = MyMath.GetRandomInteger( 2, 8 );
                            }

                            // Covers an exit lying above the entry, whether in the same column or
                            // diagonally above.
                            if ( ( ExitHole.Position.X == EnterHole.Position.X && ExitHole.Position.Y < EnterHole.Position.Y ) ||
                                ( ExitHole.Position.Y < EnterHole.Position.Y && ExitHole.Position.X < EnterHole.Position.X ) ||
                                ( ExitHole.Position.Y < EnterHole.Position.Y && ExitHole.Position.X > EnterHole.Position.X ) )
                            {
                                if ( direction == TypeOfDirection.Down )
                                    Pass = false;
                                if ( direction == TypeOfDirection.Up )
                                    i = MyMath.GetRandomInteger( 1, 2 );
                                else
                                    i = MyMath.GetRandomInteger( 2, 8 );
                            }

                            // Covers an exit on the same row to the right, the only case where
                            // Left is refused.
                            if ( ExitHole.Position.Y == EnterHole.Position.Y && ExitHole.Position.X > EnterHole.Position.X )
                            {
                                if ( direction == TypeOfDirection.Left )
                                    Pass = false;
                                if ( direction == TypeOfDirection.Right )
                                    i = MyMath.GetRandomInteger( 1, 2 );
                                else
                                    i = MyMath.GetRandomInteger( 2, 8 );
                            }

                            // Covers an exit on the same row to the left, where Right is refused.
                            if ( ExitHole.Position.Y == EnterHole.Position.Y && ExitHole.Position.X < EnterHole.Position.X )
                            {
                                if ( direction == TypeOfDirection.Right )
                                    Pass = false;
                                if ( direction == TypeOfDirection.Left )
                                    i = MyMath.GetRandomInteger( 1, 2 );
                                else
                                    i = MyMath.GetRandomInteger( 2, 8 );
                            }
                        }
                        while ( Pass == false );
                    }

                    // The final else covers Up.
                    if ( direction == TypeOfDirection.Right )
                        v.X += 64;
                    else if ( direction == TypeOfDirection.Left )
                        v.X -= 64;
                    else if ( direction == TypeOfDirection.Down )
                        v.Y += 64;
                    else
                        v.Y -= 64;

                    // A step that would leave the area is undone. Vertically the walker must also
                    // stay 64 pixels inside the top and bottom. The walker stays put for this
                    // iteration, but i still counts down, so the run is shortened.
                    if ( v.X < Left || v.X > Right || v.Y < Top + 64 || v.Y > Bottom - 64 )
                    {
                        if ( direction == TypeOfDirection.Right )
                            v.X -= 64;
                        else if ( direction == TypeOfDirection.Left )
                            v.X += 64;
                        else if ( direction == TypeOfDirection.Down )
                            v.Y -= 64;
                        else
                            v.Y += 64;
                    }

                    // When both holes share the left column, this keeps the largest horizontal
                    // distance from it. For example, a walker at Left+352 gives a spread of 320.
                    // The other three branches do the same for the right column and the top and
                    // bottom rows. Diagonal holes set a huge spread, so the spread check can never
                    // reject them.
                    if ( EnterHole.Position.X == ( Left + 32 ) && ExitHole.Position.X == ( Left + 32 ) )
                    {
                        if ( Math.Abs( v.X - ( Left + 32 ) ) > spread )
                            spread = Math.Abs( v.X - ( Left + 32 ) );
                    }
                    else if ( EnterHole.Position.X == ( Right - 32 ) && ExitHole.Position.X == ( Right - 32 ) )
                    {
                        if ( Math.Abs( v.X - ( Right - 32 ) ) > spread )
                            spread = Math.Abs( v.X - ( Right - 32 ) );
                    }
                    else if ( EnterHole.Position.Y == ( Top + 96 ) && ExitHole.Position.Y == ( Top + 96 ) )
                    {
                        if ( Math.Abs( v.Y - ( Top + 96 ) ) > spread )
                            spread = Math.Abs( v.Y - ( Top + 96 ) );
                    }
                    else if ( EnterHole.Position.Y == ( Bottom - 96 ) && ExitHole.Position.Y == ( Bottom - 96 ) )
                    {
                        if ( Math.Abs( v.Y - ( Bottom - 96 ) ) > spread )
                            spread = Math.Abs( v.Y - ( Bottom - 96 ) );
                    }
                    else
                        spread = 1000000;

                    // Moves the probe onto the new position. It overlaps an existing tile only if
                    // the walker is standing on that tile's own grid cell. A tile one step away is
                    // 64 pixels off, while the two boxes reach only 16 plus 32, so they don't
                    // touch.
                    box.Min = new Vector3( v.X - 16, v.Y - 16, 0 );
                    box.Max = new Vector3( v.X + 16, v.Y + 16, 0 );
                    Pass = true;

                    for ( int a = 0; a < Paths.Length; a++ )
                    {
                        if ( Paths[ a ].Active == true && box.Intersects( Paths[ a ].Boundry ) == true )
                        {
                            Pass = false;
                            break;
                        }
                    }

                    // A new tile is laid only on a cell that is not yet covered, so retracing the
                    // path never creates a duplicate.
                    if ( Pass == true )
                    {
                        // Takes the first free slot. If Paths is full, the step simply lays
                        // nothing.
                        for ( int a = 0; a < Paths.Length; a++ )
                        {
                            if ( Paths[ a ].Active == false )
                            {
                                Paths[ a ].Active = true;
                                Paths[ a ].Position = v;
                                Paths[ a ].Boundry.Min = new Vector3( v.X - 32, v.Y - 32, 0 );
                                Paths[ a ].Boundry.Max = new Vector3( v.X + 32, v.Y + 32, 0 );
                                break;
                            }
                        }
                    }

                    // Counts the run down. When it reaches zero, the next iteration picks a new
                    // direction.
                    i--;
                }
                while ( box.Intersects( ExitHole.Boundry ) == false );

                // Clears any tiles overlapping either hole, so both holes sit on open ground.
                for ( int a = 0; a < Paths.Length; a++ )
                    if ( Paths[ a ].Active && ( Paths[ a ].Boundry.Intersects( EnterHole.Boundry ) || Paths[ a ].Boundry.Intersects( ExitHole.Boundry ) ) )
                        Paths[ a ].Active = false;

                // k now counts the distinct spots found by the scan below.
                k = 0;

                // Four radius-10 spheres mark the corners of one 64-pixel grid cell. A tile counts
                // as touching the cell if any of its corners meets it.
                BoundingSphere boundry1 = new BoundingSphere();
                boundry1.Radius = 10;
                BoundingSphere boundry2 = new BoundingSphere();
                boundry2.Radius = 10;
                BoundingSphere boundry3 = new BoundingSphere();
                boundry3.Radius = 10;
                BoundingSphere boundry4 = new BoundingSphere();
                boundry4.Radius = 10;
                // The scan starts 32 pixels outside the area and runs past the far edges, so every
                // tile at the border is covered.
                for ( int y2 = ( int )Top - 32; y2 < ( int )Bottom + 32; y2 += 64 )
                {
                    for ( int x = ( int )Left - 32; x < ( int )Right + 32; x += 64 )
                    {
                        boundry1.Center = new Vector3( x, y2, 0 );
                        boundry2.Center = new Vector3( x + 64, y2, 0 );
                        boundry3.Center = new Vector3( x, y2 + 64, 0 );
                        boundry4.Center = new Vector3( x + 64, y2 + 64, 0 );

                        // For each cell, i counts the active tiles touching it, and pathPosition
                        // keeps the last of them.
                        i = 0;

                        for ( int a = 0; a < Paths.Length; a++ )
                        {
                            if ( Paths[ a ].Active )
                            {
                                if ( boundry1.Intersects( Paths[ a ].Boundry ) || boundry2.Intersects( Paths[ a ].Boundry ) ||
                                    boundry3.Intersects( Paths[ a ].Boundry ) || boundry4.Intersects( Paths[ a ].Boundry ) )
                                {
                                    i++;
                                    pathPosition = Paths[ a ].Position;
                                }
                            }
                        }

                        // A cell touched by exactly one tile records that tile's position as a
                        // spot, unless the same position is already in the list.
                        if ( i == 1 )
                        {
                            Pass = true;

                            for ( int a = 0; a < turnSpots.Length; a++ )
                            {
                                if ( pathPosition == turnSpots[ a ] )
                                {
                                    Pass = false;
                                    break;
                                }
                            }

                            if ( Pass == true )
                            {
                                turnSpots[ k ] = pathPosition;
                                k++;
                            }
                        }
                    }
                }

                // Pass now means "retry". A path is rejected if it has fewer spots than
                // LevelStats.MinPathTurns, or if its spread is under half the span across the
                // shared edge: the height when both holes share a row, otherwise the width. For
                // example, with both holes in the left column and a width of 1280, the walker must
                // have strayed at least 640 pixels.
                Pass = false;

                if ( k < LevelStats.MinPathTurns || spread < ( ( EnterHole.Position.Y == ExitHole.Position.Y ? Bottom - Top : Right - Left ) / 2 ) )
                    Pass = true;
            }
            while ( Pass );

            // Once the path is accepted, tiles get their final size. A tile is doubled when the
            // draw returns 0, and its box is rebuilt from half the path image width times its
            // scale, so a 64-pixel image at scale 2 gives a half-size of 64.
            for ( int a = 0; a < Paths.Length; a++ )
            {
                if ( Paths[ a ].Active )
                {
                    if ( MyMath.GetRandomInteger( 0, 10 ) == 0 )
                        Paths[ a ].Scale = 2;
                    else
                        Paths[ a ].Scale = 1;

                    Paths[ a ].Boundry.Min = new Vector3( Paths[ a ].Position.X - ( imagepath.Width / 2 ) * Paths[ a ].Scale, Paths[ a ].Position.Y - ( imagepath.Width / 2 ) * Paths[ a ].Scale, 0 );
                    Paths[ a ].Boundry.Max = new Vector3( Paths[ a ].Position.X + ( imagepath.Width / 2 ) * Paths[ a ].Scale, Paths[ a ].Position.Y + ( imagepath.Width / 2 ) * Paths[ a ].Scale, 0 );
                }
            }

            // One log chain per 100000 square pixels, truncated. For example, a 1280 by 720 area
            // gives 921600 / 100000, so 9 chains.
            int logChains = ( int )( ( ( Right - Left ) * ( Bottom - Top ) ) / 100000f );

            for ( int a = 0; a < logChains; a++ )
            {
                // Each chain starts at a random heading, and every log turns it by up to 5 degrees
                // in a randomly chosen direction, so the chain curves one way.
                angle = MyMath.GetRandomInteger( 0, 359 );
                angleStep = ( float )MyMath.GetRandomDouble( ) * 5;
                if ( MyMath.GetRandomInteger( 0, 1 ) == 0 )
                    angleStep = -angleStep;
                // Every log and shrub in this chain shares a size between 0.25 and 1.
                scale = MathHelper.Lerp( 0.25f, 1.00f, ( float )MyMath.GetRandomDouble( ) );
                // The log count is set so that the chain's length scales with the area height. For
                // example, a height of 720, a log height of 80 and a scale of 0.5 give 720 / 80 /
                // 0.5, so 18 logs.
                i = (int)(((Bottom - Top) / imagelog.Height ) / scale);
                v = new Vector2( MyMath.GetRandomInteger( ( int )Left, ( int )Right ), MyMath.GetRandomInteger( ( int )Top, ( int )Bottom ) );

                // A shrub is placed at the chain's start with no path test. The path sweep further
                // down removes it if it touches the path.
                for ( int a2 = 0; a2 < Shrubs.Length; a2++ )
                {
                    if ( Shrubs[ a2 ].Active == false )
                    {
                        Shrubs[ a2 ].Active = true;
                        Shrubs[ a2 ].Position = v;
                        Shrubs[ a2 ].Scale = scale;
                        Shrubs[ a2 ].Angle = MathHelper.ToRadians( MyMath.GetRandomInteger( 0, 359 ) );
                        Shrubs[ a2 ].Boundry.Radius = 115 * Shrubs[ a2 ].Scale;
                        Shrubs[ a2 ].Boundry.Center = new Vector3( Shrubs[ a2 ].Position, 0 );
                        break;
                    }
                }

                // Every step advances the walker, but a log is laid only where a narrow sphere, a
                // quarter of the scaled log width, misses all active path tiles. A chain crossing
                // the path therefore gets a gap rather than ending.
                for ( int j2 = 0; j2 < i; j2++ )
                {
                    Pass = true;

                    for ( int a2 = 0; a2 < Paths.Length; a2++ )
                    {
                        if ( Paths[ a2 ].Active )
                        {
                            BoundingSphere boundry5 = new BoundingSphere();
                            boundry5.Radius = imagelog.Width / 2 * scale / 2;
                            boundry5.Center = new Vector3( v, 0 );

                            if ( boundry5.Intersects( Paths[ a2 ].Boundry ) )
                            {
                                Pass = false;
                                break;
                            }
                        }
                    }

                    if ( Pass == true )
                    {
                        for ( int l = 0; l < Logs.Length; l++ )
                        {
                            if ( Logs[ l ].Active == false )
                            {
                                Logs[ l ].Active = true;
                                Logs[ l ].Position = v;
                                // The stored collision radius is half the scaled width, twice the
                                // radius used for the path test above.
                                Logs[ l ].Boundry.Radius = imagelog.Width / 2 * scale;
                                Logs[ l ].Boundry.Center = new Vector3( v, 0 );
                                Logs[ l ].Angle = MathHelper.ToRadians( angle );
                                Logs[ l ].Scale = scale;

                                // A shrub caps the chain's last log, but only when that final step
                                // actually placed a log.
                                if ( j2 == i - 1 )
                                {
                                    for ( int a2 = 0; a2 < Shrubs.Length; a2++ )
                                    {
                                        if ( Shrubs[ a2 ].Active == false )
                                        {
                                            Shrubs[ a2 ].Active = true;
                                            Shrubs[ a2 ].Position = v;
                                            Shrubs[ a2 ].Scale = scale;
                                            Shrubs[ a2 ].Angle = MathHelper.ToRadians( MyMath.GetRandomInteger( 0, 359 ) );
                                            Shrubs[ a2 ].Boundry.Radius = 115 * Shrubs[ a2 ].Scale;
                                            Shrubs[ a2 ].Boundry.Center = new Vector3( Shrubs[ a2 ].Position, 0 );
                                            break;
                                        }
                                    }
                                }

                                break;
                            }
                        }
                    }

	                // Moves on by three quarters of a scaled log width, so neighbouring logs
	                // overlap. A walker leaving one edge reappears half a log image inside the
	                // opposite edge.
	                v += MyMath.GetVector( MathHelper.ToRadians( angle ) ) * ( ( imagelog.Width * scale * 3 ) / 4 );
                    angle += angleStep;

                    if ( v.X > Right )
                        v.X = Left + imagelog.Width / 2;

                    if ( v.X < Left )
                        v.X = Right - imagelog.Width / 2;

                    if ( v.Y < Top )
                        v.Y = Bottom - imagelog.Height / 2;

                    if ( v.Y > Bottom )
                        v.Y = Top + imagelog.Height / 2;
                }
            }

            // One filler shrub per 117964.8 square pixels, truncated. For example, 921600 square
            // pixels gives 7.
            float size = ( Right - Left ) * ( Bottom - Top );
            int shrubCount = ( int )( size / 117964.8f );

            for ( int a = 0; a < shrubCount; a++ )
            {
                for ( int a2 = 0; a2 < Shrubs.Length; a2++ )
                {
                    if ( Shrubs[ a2 ].Active == false )
                    {
                        // Rerolls the position and scale until the shrub's 115-times-scale sphere
                        // clears every active path tile. There is no limit on the number of tries.
                        do
                        {
                            Pass = true;
                            Shrubs[ a2 ].Position = new Vector2( MyMath.GetRandomInteger( ( int )Left, ( int )Right ), MyMath.GetRandomInteger( ( int )Top, ( int )Bottom ) );
                            Shrubs[ a2 ].Scale = MathHelper.Lerp( 0.25f, 1.00f, ( float )MyMath.GetRandomDouble( ) );
                            Shrubs[ a2 ].Boundry.Radius = 115 * Shrubs[ a2 ].Scale;
                            Shrubs[ a2 ].Boundry.Center = new Vector3( Shrubs[ a2 ].Position, 0 );

                            for ( int a3 = 0; a3 < Paths.Length; a3++ )
                            {
                                if ( Paths[ a3 ].Active )
                                {
                                    if ( Shrubs[ a2 ].Boundry.Intersects( Paths[ a3 ].Boundry ) == true )
                                    {
                                        Pass = false;
                                        break;
                                    }
                                }
                            }
                        }
                        while ( Pass == false );

                        Shrubs[ a2 ].Active = true;
                        Shrubs[ a2 ].Angle = MathHelper.ToRadians( MyMath.GetRandomInteger( 0, 359 ) );
                        break;
                    }
                }
            }

            // Removes any shrub touching the path, which catches the chain-end shrubs placed
            // without a test.
            for ( int a = 0; a < Paths.Length; a++ )
            {
                if ( Paths[ a ].Active )
                    for ( int a2 = 0; a2 < Shrubs.Length; a2++ )
                        if ( Shrubs[ a2 ].Active && Shrubs[ a2 ].Boundry.Intersects( Paths[ a ].Boundry ) )
                            Shrubs[ a2 ].Active = false;
            }

            // Copies of the hole spheres, widened to radius 50, clear space around each hole for
            // both shrubs and logs.
            TempBoundryA = EnterHole.Boundry;
            TempBoundryB = ExitHole.Boundry;
            TempBoundryA.Radius = 50;
            TempBoundryB.Radius = 50;

            for ( int a2 = 0; a2 < Shrubs.Length; a2++ )
                if ( Shrubs[ a2 ].Active && ( Shrubs[ a2 ].Boundry.Intersects( TempBoundryA ) || Shrubs[ a2 ].Boundry.Intersects( TempBoundryB ) ) )
                    Shrubs[ a2 ].Active = false;

            for ( int a2 = 0; a2 < Logs.Length; a2++ )
                if ( Logs[ a2 ].Active && ( Logs[ a2 ].Boundry.Intersects( TempBoundryA ) || Logs[ a2 ].Boundry.Intersects( TempBoundryB ) ) )
                    Logs[ a2 ].Active = false;

            // Packs the active logs to the front of Logs in their original order and refills the
            // rest with fresh entries. MaxLog then holds the count of active logs. The index loops
            // assume TempLogs and Logs have the same length.
            activeCount = 0;

            for ( int a = 0; a < TempLogs.Length; a++ )
                TempLogs[ a ] = new ClassLog( );

            for ( int a = 0; a < TempLogs.Length; a++ )
                TempLogs[ a ] = Logs[ a ];

            for ( int i2 = 0; i2 < Logs.Length; i2++ )
                Logs[ i2 ] = new ClassLog( );

            for ( int i2 = 0; i2 < Logs.Length; i2++ )
            {
                if ( TempLogs[ i2 ].Active )
                {
                    Logs[ activeCount ] = TempLogs[ i2 ];
                    activeCount++;
                }
            }

            MaxLog = activeCount;

            // The same packing is applied to Shrubs, and MaxShrub holds the count.
            activeCount = 0;

            for ( int a = 0; a < TempShrubs.Length; a++ )
                TempShrubs[ a ] = new ClassShrub( );

            for ( int a = 0; a < TempShrubs.Length; a++ )
                TempShrubs[ a ] = Shrubs[ a ];

            for ( int a = 0; a < Shrubs.Length; a++ )
                Shrubs[ a ] = new ClassShrub( );

            for ( int a = 0; a < Shrubs.Length; a++ )
            {
                if ( TempShrubs[ a ].Active )
                {
                    Shrubs[ activeCount ] = TempShrubs[ a ];
                    activeCount++;
                }
            }

            MaxShrub = activeCount;

            // Each flower takes the first free slot. When k is 0 it picks a random point.
            // Otherwise it picks a random entry from turnSpots that is neither empty nor used, and
            // the inner loop relies on k being the number of such entries. A spot is accepted only
            // if it lies on an active path tile, is at least 128 from other flowers and both
            // holes, and, when the holes share a column, is not in that column.
            for ( int placed = 0; placed < LevelStats.Flowers; placed++ )
            {
                for ( int a = 0; a < Flowers.Length; a++ )
                {
                    if ( !Flowers[ a ].Active )
                    {
                        int counter = 10000;
                        bool onPath = false;

                        do
                        {
                            Flowers[ a ].Boundry.Radius = imagehole.Width / 4;

                            if ( k == 0 )
                                Flowers[ a ].Position = new Vector2( MyMath.GetRandomInteger( ( int )Left, ( int )Right ), MyMath.GetRandomInteger( ( int )Top, ( int )Bottom ) );
                            else
                            {
                                do
                                {
                                    j = MyMath.GetRandomInteger( 0, turnSpots.Length - 1 );
                                }
                                while ( turnSpots[ j ] == ZeroVector || turnSpotUsed[ j ] == true );

                                Flowers[ a ].Position = turnSpots[ j ];
                            }

                            Flowers[ a ].Boundry.Center = new Vector3( Flowers[ a ].Position, 0 );
                            Pass = false;
                            onPath = false;

                            for ( int a2 = 0; a2 < Paths.Length; a2++ )
                            {
                                if ( Paths[ a2 ].Active && Flowers[ a ].Boundry.Intersects( Paths[ a2 ].Boundry ) == true )
                                {
                                    Pass = true;
                                    onPath = true;
                                    break;
                                }
                            }

                            if ( Pass == true )
                            {
                                for ( int a2 = 0; a2 < Flowers.Length; a2++ )
                                {
                                    if ( Flowers[ a2 ].Active )
                                    {
                                        if ( Vector2.Distance( Flowers[ a ].Position, Flowers[ a2 ].Position ) < ( 128 ) )
                                        {
                                            Pass = false;
                                            break;
                                        }
                                    }
                                }
                            }

                            if ( Pass == true )
                            {
                                if ( Vector2.Distance( Flowers[ a ].Position, EnterHole.Position ) < ( 128 ) ||
                                    Vector2.Distance( Flowers[ a ].Position, ExitHole.Position ) < ( 128 ) )
                                    Pass = false;
                            }

                            if ( Pass == true )
                            {
                                if ( EnterHole.Position.X == ExitHole.Position.X )
                                {
                                    if ( Flowers[ a ].Position.X == EnterHole.Position.X )
                                        Pass = false;
                                }
                            }

                            // A rejected spot is marked used and removed from k, so it is never
                            // offered again.
                            if ( Pass == false && k > 0 )
                            {
                                k--;
                                turnSpotUsed[ j ] = true;
                            }

                            // Only rejected candidates use up the counter. The loop still
                            // continues while the candidate is off the path, so after 10000
                            // failures the first candidate on a path is taken, even if it is too
                            // close to something.
                            if ( !Pass )
                                counter--;
                        }
                        while ( ( !Pass && counter > 0 ) || !onPath );

                        Flowers[ a ].Active = true;
                        Flowers[ a ].On = false;
                        Flowers[ a ].Fade = 0;
                        Flowers[ a ].FadeTarget = 0;
                        Flowers[ a ].Scale = 0;
                        Flowers[ a ].Blooming = false;
                        // Each colour channel is drawn from 170 to 255, keeping flowers in pale
                        // tones.
                        Flowers[ a ].Colour = new Color( ( byte )MyMath.GetRandomInteger( 170, 255 ), ( byte )MyMath.GetRandomInteger( 170, 255 ), ( byte )MyMath.GetRandomInteger( 170, 255 ) );

                        // Spawns five feys for each flower, linked to the flower by its slot
                        // index.
                        for ( int fey = 0; fey < 5; fey++ )
                            CreateFey( Flowers[ a ].Position, a );

                        // Marks the accepted spot as taken so no other flower or flame can reuse
                        // it.
                        if ( k > 0 )
                        {
                            k--;
                            turnSpotUsed[ j ] = true;
                        }

                        break;
                    }
                }
            }

            // The highest rarity rises with the month: month 0 gives 0, month 6 gives 6 / 11 × 5 ≈
            // 2.7, truncated to 2, and month 11 gives 5.
            int maxRarity = ( int )MathHelper.Lerp( 0, 5, LevelStats.Month / 11f );

            // Flames follow the same placement rules as flowers, with three differences: a fixed
            // radius of 31.25, a chosen spot marked used at once, and an added 128 minimum
            // distance from every active flower. Flowers must therefore be placed first.
            for ( int placed = 0; placed < LevelStats.Flames; placed++ )
            {
                for ( int a = 0; a < Flames.Length; a++ )
                {
                    if ( !Flames[ a ].Active )
                    {
                        int counter = 10000;
                        bool onPath = false;

                        do
                        {
                            Flames[ a ].Boundry.Radius = 31.25f;

                            if ( k == 0 )
                                Flames[ a ].Position = new Vector2( MyMath.GetRandomInteger( ( int )Left, ( int )Right ), MyMath.GetRandomInteger( ( int )Top, ( int )Bottom ) );
                            else
                            {
                                do
                                {
                                    j = MyMath.GetRandomInteger( 0, turnSpots.Length - 1 );
                                }
                                while ( turnSpots[ j ] == ZeroVector || turnSpotUsed[ j ] == true );

                                Flames[ a ].Position = turnSpots[ j ];
                                turnSpotUsed[ j ] = true;
                            }

                            Flames[ a ].Boundry.Center = new Vector3( Flames[ a ].Position, 0 );
                            Pass = false;
                            onPath = false;

                            for ( int a2 = 0; a2 < Paths.Length; a2++ )
                            {
                                if ( Flames[ a ].Boundry.Intersects( Paths[ a2 ].Boundry ) && Paths[ a2 ].Active == true )
                                {
                                    Pass = true;
                                    onPath = true;
                                    break;
                                }
                            }

                            if ( Pass == true )
                            {
                                for ( int a2 = 0; a2 < Flames.Length; a2++ )
                                {
                                    if ( Flames[ a2 ].Active )
                                    {
                                        if ( Vector2.Distance( Flames[ a ].Position, Flames[ a2 ].Position ) < ( 128 ) )
                                        {
                                            Pass = false;
                                            break;
                                        }
                                    }
                                }
                            }

                            if ( Pass == true )
                            {
                                if ( Vector2.Distance( Flames[ a ].Position, EnterHole.Position ) < ( 128 ) ||
                                    Vector2.Distance( Flames[ a ].Position, ExitHole.Position ) < ( 128 ) )
                                {
                                    Pass = false;
                                }
                            }

                            if ( Pass == true )
                            {
                                for ( int a2 = 0; a2 < Flowers.Length; a2++ )
                                {
                                    if ( Flowers[ a2 ].Active )
                                    {
                                        if ( Vector2.Distance( Flowers[ a2 ].Position, Flames[ a ].Position ) < ( 128 ) )
                                        {
                                            Pass = false;
                                            break;
                                        }
                                    }
                                }
                            }

                            if ( Pass == false && k > 0 )
                            {
                                k--;
                                turnSpotUsed[ j ] = true;
                            }

                            if ( !Pass )
                                counter--;
                        }
                        while ( ( !Pass && counter > 0 ) || !onPath );

                        // Tries rarities from the highest down, succeeding at level r when the
                        // draw from 1 to BaseRarity to the power r returns 1. The first success
                        // sets the rarity, and each rarity owns a band of 16 flame numbers, from
                        // 16r to 16r+15. If no roll succeeds, flameNumber stays 0 and Rarity is
                        // left unchanged.
                        int flameNumber = 0;

                        for ( int rarity = maxRarity; rarity >= 0; rarity-- )
                        {
                            if ( MyMath.GetRandomInteger( 1, ( int )Math.Pow( BaseRarity, rarity ) ) == 1 )
                            {
                                if ( rarity == 0 )
                                    flameNumber = MyMath.GetRandomInteger( 0, 15 );
                                else if ( rarity == 1 )
                                    flameNumber = MyMath.GetRandomInteger( 16, 31 );
                                else if ( rarity == 2 )
                                    flameNumber = MyMath.GetRandomInteger( 32, 47 );
                                else if ( rarity == 3 )
                                    flameNumber = MyMath.GetRandomInteger( 48, 63 );
                                else if ( rarity == 4 )
                                    flameNumber = MyMath.GetRandomInteger( 64, 79 );
                                else
                                    flameNumber = MyMath.GetRandomInteger( 80, 95 );

                                Flames[ a ].Rarity = ( TypeOfRarity )rarity;
                                break;
                            }
                        }

                        Flames[ a ].Active = true;
                        Flames[ a ].FlameNumber = flameNumber;
                        // The price is the square of the flame number plus one, so flame 20 costs
                        // 441.
                        Flames[ a ].Price = ( int )Math.Pow( Flames[ a ].FlameNumber + 1, 2 );
                        Flames[ a ].Size = 0.5f;
                        Flames[ a ].Boundry.Radius = 31.25f;

                        // Pushes the flame so its circle lies inside the area. This runs after the
                        // spacing checks, so a clamped flame can shift off its chosen spot.
                        if ( Flames[ a ].Position.X + Flames[ a ].Boundry.Radius > Right )
                            Flames[ a ].Position.X = Right - Flames[ a ].Boundry.Radius;

                        if ( Flames[ a ].Position.X - Flames[ a ].Boundry.Radius < Left )
                            Flames[ a ].Position.X = Left + Flames[ a ].Boundry.Radius;

                        if ( Flames[ a ].Position.Y + Flames[ a ].Boundry.Radius > Bottom )
                            Flames[ a ].Position.Y = Bottom - Flames[ a ].Boundry.Radius;

                        if ( Flames[ a ].Position.Y - Flames[ a ].Boundry.Radius < Top )
                            Flames[ a ].Position.Y = Top + Flames[ a ].Boundry.Radius;

                        Flames[ a ].Boundry.Center = new Vector3( Flames[ a ].Position, 0 );
                        Flames[ a ].Action = TypeOfAction.Nothing;
                        // The home position is recorded after clamping.
                        Flames[ a ].OriginalPosition = Flames[ a ].Position;
                        Flames[ a ].FeysAttached = 0;
                        Flames[ a ].Direction = Vector2.Zero;
                        Flames[ a ].ChangeKingVector = 0;
                        // KingVector is a random heading with length 25. It is paired with a
                        // change timer whose limit is drawn from 30 to 180.
                        Flames[ a ].ChangeKingVectorMax = MyMath.GetRandomInteger( 30, 180 );
                        Flames[ a ].KingVector = MyMath.GetVector( MathHelper.ToRadians( MyMath.GetRandomInteger( 0, 359 ) ) ) * 25;
                        Flames[ a ].Rotation = 0;

                        if ( k > 0 )
                        {
                            k--;
                            turnSpotUsed[ j ] = true;
                        }

                        break;
                    }
                }
            }

            // Each enemy fan first picks a random point whose fan-sized sphere touches an active
            // path tile. It then moves up to 150 pixels away in a random direction, retrying until
            // it lands inside the area, and faces back toward that path point, with the angle
            // stored in degrees.
            for ( int placed = 0; placed < LevelStats.EnemyFans; placed++ )
            {
                for ( int p = 0; p < Fans.Length; p++ )
                {
                    if ( !Fans[ p ].Active )
                    {
                        TempBoundryA.Radius = imagefan.Width / 2;

                        do
                        {
                            Fans[ p ].Position = new Vector2( MyMath.GetRandomInteger( ( int )Left, ( int )Right ), MyMath.GetRandomInteger( ( int )Top, ( int )Bottom ) );
                            TempBoundryA.Center = new Vector3( Fans[ p ].Position, 0 );
                            Pass = false;

                            for ( int a2 = 0; a2 < Paths.Length; a2++ )
                            {
                                if ( Paths[ a2 ].Active == true && TempBoundryA.Intersects( Paths[ a2 ].Boundry ) == true )
                                {
                                    Pass = true;
                                    break;
                                }
                            }
                        }
                        while ( !Pass );

                        fanTarget = Fans[ p ].Position;

                        do
                        {
                            Fans[ p ].Position = fanTarget;
                            angle = MyMath.GetRandomInteger( 0, 359 );
                            Fans[ p ].Position += MyMath.GetVector( MathHelper.ToRadians( angle ) ) * MyMath.GetRandomInteger( 0, 150 );
                        }
                        while ( Fans[ p ].Position.Y < Top || Fans[ p ].Position.Y > Bottom || Fans[ p ].Position.X < Left || Fans[ p ].Position.X > Right );

                        Fans[ p ].Active = true;
                        Fans[ p ].Angle = MathHelper.ToDegrees( MyMath.GetAngle( MyMath.PointTo( Fans[ p ].Position, fanTarget ) ) );
                        Fans[ p ].Frame = 1;
                        Fans[ p ].Temperature = 0;
                        Fans[ p ].Enemy = true;
                        Fans[ p ].Speed = SpeedSetting.Medium;
                        // SetFanSpeed runs after Speed is assigned, so the fan's own speed is set
                        // first.
                        SetFanSpeed( p );
                        break;
                    }
                }
            }

            // Runs after shrub packing and MaxShrub are final, using the filler count worked out
            // above.
            FillBackgroundShrubs( shrubCount );

            // Each active shrub becomes bouncy when the draw from 1 to ChanceOfBouncy returns 1.
            for ( int a = 0; a < Shrubs.Length; a++ )
            {
                if ( Shrubs[ a ].Active && MyMath.GetRandomInteger( 1, ChanceOfBouncy ) == 1 )
                    Shrubs[ a ].IsBouncy = true;
            }

            CreateParticleSystem( );

            TempBoundryA.Radius = 5;

            // The gear position is inset by half a gear and half a wheel from each edge. The wheel
            // goes at one of eight 45-degree headings, at half a gear plus half a wheel minus 15,
            // so the two overlap by 15 pixels. A placement is rejected if the wheel touches a
            // hole, another active wheel is closer than one wheel width, another gear is closer
            // than a gear plus a dots width, or the wheel touches an active flame or flower. There
            // is no limit on retries.
            for ( int wheel = 0; wheel < LevelStats.Wheels; wheel++ )
            {
                do
                {
                    Wheels[ wheel ].PositionGear = new Vector2( MyMath.GetRandomInteger( ( int )( Left + imagegear.Width / 2 + imagewheel.Width / 2 ), ( int )( Right - imagegear.Width / 2 - imagewheel.Width / 2 ) ), MyMath.GetRandomInteger( ( int )( Top + imagegear.Height / 2 + imagewheel.Width / 2 ), ( int )( Bottom - imagegear.Height / 2 - imagewheel.Width / 2 ) ) );
                    Wheels[ wheel ].PositionWheel = Wheels[ wheel ].PositionGear + MyMath.GetVector( MathHelper.ToRadians( MyMath.GetRandomInteger( 0, 7 ) * 45 ) ) * ( imagegear.Width / 2 + imagewheel.Width / 2 - 15 );
                    TempBoundryA.Radius = imagewheel.Width / 2;
                    TempBoundryA.Center = new Vector3( Wheels[ wheel ].PositionWheel, 0 );
                    Pass = true;

                    if ( TempBoundryA.Intersects( EnterHole.Boundry ) == true )
                        Pass = false;

                    if ( TempBoundryA.Intersects( ExitHole.Boundry ) == true )
                        Pass = false;

                    if ( Pass == true )
                    {
                        for ( int otherWheel = 0; otherWheel < Wheels.Length; otherWheel++ )
                        {
                            if ( Wheels[ otherWheel ].Active == true && wheel != otherWheel && Vector2.Distance( Wheels[ wheel ].PositionWheel, Wheels[ otherWheel ].PositionWheel ) < imagewheel.Width )
                            {
                                Pass = false;
                                break;
                            }
                        }
                    }

                    if ( Pass == true )
                    {
                        for ( int otherWheel = 0; otherWheel < Wheels.Length; otherWheel++ )
                        {
                            if ( Wheels[ otherWheel ].Active == true && wheel != otherWheel && Vector2.Distance( Wheels[ wheel ].PositionGear, Wheels[ otherWheel ].PositionGear ) < imagegear.Width + imagedots.Width )
                            {
                                Pass = false;
                                break;
                            }
                        }
                    }

                    if ( Pass == true )
                    {
                        for ( int p = 0; p < Flames.Length; p++ )
                        {
                            if ( Flames[ p ].Active == true && TempBoundryA.Intersects( Flames[ p ].Boundry ) == true )
                            {
                                Pass = false;
                                break;
                            }
                        }
                    }

                    if ( Pass == true )
                    {
                        for ( int a = 0; a < Flowers.Length; a++ )
                        {
                            if ( Flowers[ a ].Active == true && TempBoundryA.Intersects( Flowers[ a ].Boundry ) == true )
                            {
                                Pass = false;
                                break;
                            }
                        }
                    }
                }
                while ( Pass == false );

                // The wheel is activated only after it is placed, so the spacing checks above
                // compare it against wheels already marked active.
                Wheels[ wheel ].Active = true;
                Wheels[ wheel ].IsBeingBlown = false;
                Wheels[ wheel ].OriginalTemperature = MyMath.GetRandomInteger( -5, 5 );
                // The colour is found after OriginalTemperature is set and before OriginalSpeed.
                FindWheelColour( wheel );
                Wheels[ wheel ].OriginalSpeed = MyMath.GetRandomInteger( -( int )MaxWheelSpeed, ( int )MaxWheelSpeed );
            }

            // Pull zones sit on a random packed log, indexing from 0 to MaxLog minus 1, which
            // depends on the log packing above. Every other zone type gets a random point. Colours
            // follow the type: red for Heat, blue for Cool, orange for Push, and violet otherwise.
            for ( int zone = 0; zone < LevelStats.Zones; zone++ )
            {
                Zones[ zone ].Active = true;
                Zones[ zone ].Type = ( TypeOfZone )MyMath.GetRandomInteger( 0, 3 );

                if ( Zones[ zone ].Type == TypeOfZone.Pull )
                    Zones[ zone ].Position = Logs[ MyMath.GetRandomInteger( 0, MaxLog - 1 ) ].Position;
                else
                    Zones[ zone ].Position = new Vector2( MyMath.GetRandomInteger( ( int )Left, ( int )Right ), MyMath.GetRandomInteger( ( int )Top, ( int )Bottom ) );

                if ( Zones[ zone ].Type == TypeOfZone.Heat )
                    Zones[ zone ].Colour = Color.Red;
                else if ( Zones[ zone ].Type == TypeOfZone.Cool )
                    Zones[ zone ].Colour = Color.Blue;
                else if ( Zones[ zone ].Type == TypeOfZone.Push )
                    Zones[ zone ].Colour = Color.Orange;
                else
                    Zones[ zone ].Colour = Color.Violet;
            }

            // Adds a small random number of lights on top of LevelStats.Lights.
            i = MyMath.GetRandomInteger( 0, 3 );

            for ( int a = 0; a < LevelStats.Lights + i; a++ )
            {
                if ( MyMath.GetRandomInteger( 0, 1 ) == 0 )
                    Effects[ a ].IsBlinking = false;
                else
                    Effects[ a ].IsBlinking = true;

                Effects[ a ].Flicker = MyMath.GetRandomInteger( 1, 1000 );
                Effects[ a ].Rotation = MathHelper.ToRadians( MyMath.GetRandomInteger( 0, 359 ) );
                Effects[ a ].Scale = MyMath.GetRandomInteger( 1, 5 );
                // Each light sits on a shrub picked by an index from 0 to shrubCount, among the
                // entries packed at the front of Shrubs.
                Effects[ a ].Position = Shrubs[ MyMath.GetRandomInteger( 0, shrubCount ) ].Position;
                Effects[ a ].Image = imagefxlight;
                Effects[ a ].Colour = new Color( ( byte )MyMath.GetRandomInteger( 0, 255 ), ( byte )MyMath.GetRandomInteger( 0, 255 ), ( byte )MyMath.GetRandomInteger( 0, 255 ) );
                if ( MyMath.GetRandomInteger( 0, 1 ) == 0 )
                    Effects[ a ].Direction = TypeOfDirection.Up;
                else
                    Effects[ a ].Direction = TypeOfDirection.Down;
                Effects[ a ].Fade = MyMath.GetRandomInteger( 0, 255 );
                // The step is drawn from LightIncMin to LightIncMax, then divided by 1000, so a
                // draw of 5 gives 0.005.
                Effects[ a ].Inc = MyMath.GetRandomInteger( LightIncMin, LightIncMax ) / 1000f;

                // Stop is always on the side Fade moves toward: between Fade and 255 when rising,
                // and between 0 and Fade when falling.
                if ( Effects[ a ].Direction == TypeOfDirection.Up )
                    Effects[ a ].Stop = MyMath.GetRandomInteger( ( int )Effects[ a ].Fade, 255 );
                else
                    Effects[ a ].Stop = MyMath.GetRandomInteger( 0, ( int )Effects[ a ].Fade );
            }
        }

        #endregion
    }
}
