/*
 * Runs the placing phase of a 24-point mill game against a human who taps points, and chooses the
 * computer's placements from a database table of earlier placements stored as Move rows.
 * PointTapped places the player's piece through PlacePiece, then SelectMatched picks the
 * computer's point and PlacePiece places that too. PlacePiece stores one row for each placement:
 * the board before it, up to four older boards, the point, the player, whether a mill was closed,
 * and both sides' mill counts. SelectMatched searches those rows with the current 24-character
 * board string in a fixed order of tiers, and falls back to the rule-based FindBestPlace4Set.
 * BoardPoints, MillFoundBarwanjya and OldBoards are shared state that every placement updates.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class ExpertComputerVSGameManager : MonoBehaviour
{
    /// <summary>
    /// Chooses the computer's point and leaves it in ValueReturned rather than returning it. Up to
    /// 40 queries run: five board columns (board, then Oldboard through Oldboard4), each tried with
    /// the same eight filters in the same order. The first query whose last row names a currently
    /// empty point wins. If none does, or if no row at all has board equal to the current board,
    /// FindBestPlace4Set decides instead. PointTapped reads ValueReturned after this returns.
    /// </summary>
    private void SelectMatched()
    {
        // This runs after the player's piece is placed, so it is the board the computer answers.
        // For example, with only point 3 held by the player, the string is "001" followed by 21
        // zeros.
        board = GetBoardState();
        // MovesList only serves as the gate below. Each tier query reads the table again instead
        // of filtering this list.
        GetDB(board);
        // Opens a second DataService on the same file for this call. It is separate from the
        // dataService field that GetDB and PlacePiece use.
        var db = new DataService("Moves.db");
        // When no row is keyed on this exact board, the search goes straight to FindBestPlace4Set.
        // In that case, rows that match only through Oldboard to Oldboard4 are not consulted.
        if (MovesList.Count > 0)
        {
            // Tier 1 looks for a placement the computer (Player 2) once made from this same board.
            // That placement closed a mill and left the computer holding two or more complete
            // lines.
            var checkfrom1 = db._connection.Table<Move>().Where(a => a.board == this.board).Where(b => b.NumOfMillsPC >= 2).Where(c => c.isMill == 1).Where(d => d.Player == 2).ToList();
            // Only the last row of each list is tried. If its point is filled now, the search
            // moves on to the next tier even when earlier rows name an empty point. The Count test
            // comes first in the &&, so an empty list is never indexed.
            if (checkfrom1.Count > 0 && IsEmptyPlace(checkfrom1[checkfrom1.Count - 1].To))
            {
                // IsEmptyPlace has just accepted this point, so it lies in 1 to 24 and is free.
                ValueReturned = checkfrom1[checkfrom1.Count - 1].To;
            }
            else
            {
                // Tier 2 keeps the other conditions and lowers the computer's mill count after the
                // placement to one or more.
                var checkfrom2 = db._connection.Table<Move>().Where(a => a.board == this.board).Where(b => b.NumOfMillsPC >= 1).Where(c => c.isMill == 1).Where(d => d.Player == 2).ToList();
                if (checkfrom2.Count > 0 && IsEmptyPlace(checkfrom2[checkfrom2.Count - 1].To))
                {
                    ValueReturned = checkfrom2[checkfrom2.Count - 1].To;
                }
                else
                {
                    // Tier 3 keeps only the computer's own mill-closing placements from this
                    // board, whatever the mill count.
                    var checkfrom3 = db._connection.Table<Move>().Where(a => a.board == this.board).Where(c => c.isMill == 1).Where(d => d.Player == 2).ToList();
                    if (checkfrom3.Count > 0 && IsEmptyPlace(checkfrom3[checkfrom3.Count - 1].To))
                    {
                        ValueReturned = checkfrom3[checkfrom3.Count - 1].To;
                    }
                    else
                    {
                        // From tier 4 on, rows of both players qualify. The counts describe the
                        // whole board after the placement, not what the placement added. So a
                        // player row qualifies here when the computer already held two mills at
                        // that point.
                        var checkfrom4 = db._connection.Table<Move>().Where(a => a.board == this.board).Where(b => b.NumOfMillsPC >= 2).ToList();
                        if (checkfrom4.Count > 0 && IsEmptyPlace(checkfrom4[checkfrom4.Count - 1].To))
                        {
                            ValueReturned = checkfrom4[checkfrom4.Count - 1].To;
                        }
                        else
                        {
                            // Tier 5 accepts any placement, by either side, after which the
                            // computer held at least one complete line.
                            var checkfrom5 = db._connection.Table<Move>().Where(a => a.board == this.board).Where(c => c.NumOfMillsPC > 0).ToList();
                            if (checkfrom5.Count > 0 && IsEmptyPlace(checkfrom5[checkfrom5.Count - 1].To))
                            {
                                ValueReturned = checkfrom5[checkfrom5.Count - 1].To;
                            }
                            else
                            {
                                // Tier 6 turns to the player's side: the placement left the player
                                // (NumOfMillsME) with two or more mills. Taking that point now
                                // keeps it from the player.
                                var checkfrom6 = db._connection.Table<Move>().Where(a => a.board == this.board).Where(b => b.NumOfMillsME >= 2).ToList();
                                if (checkfrom6.Count > 0 && IsEmptyPlace(checkfrom6[checkfrom6.Count - 1].To))
                                {
                                    ValueReturned = checkfrom6[checkfrom6.Count - 1].To;
                                }
                                else
                                {
                                    // Tier 7 finds a point where the player once closed a mill by
                                    // placing from this board. The computer takes that point
                                    // first, so the player cannot place there.
                                    var checkfrom7 = db._connection.Table<Move>().Where(a => a.board == this.board).Where(b => b.Player == 1).Where(c => c.isMill == 1).ToList();
                                    if (checkfrom7.Count > 0 && IsEmptyPlace(checkfrom7[checkfrom7.Count - 1].To))
                                    {
                                        ValueReturned = checkfrom7[checkfrom7.Count - 1].To;
                                    }
                                    else
                                    {
                                        // Tier 8 finds a player placement after which the player
                                        // held more than one mill. For whole numbers this is the
                                        // same bound as two or more.
                                        var checkfrom8 = db._connection.Table<Move>().Where(a => a.board == this.board).Where(b => b.Player == 1).Where(c => c.NumOfMillsME > 1).ToList();
                                        if (checkfrom8.Count > 0 && IsEmptyPlace(checkfrom8[checkfrom8.Count - 1].To))
                                        {
                                            ValueReturned = checkfrom8[checkfrom8.Count - 1].To;
                                        }
                                        else
                                        {
                                            // The next eight tiers repeat the filters against
                                            // Oldboard, the board one placement further back.
                                            // Example: from board X the player places on p, giving
                                            // Y, then the computer places on q. The computer's row
                                            // has board Y and Oldboard X, so a match on X here
                                            // proposes q.
                                            var checkfrom9 = db._connection.Table<Move>().Where(a => a.Oldboard == this.board).Where(b => b.NumOfMillsPC >= 2).Where(c => c.isMill == 1).Where(d => d.Player == 2).ToList();
                                            // A row found through an older board names a point
                                            // placed after that board. That point may already be
                                            // filled now, and the IsEmptyPlace check skips such
                                            // rows' points.
                                            if (checkfrom9.Count > 0 && IsEmptyPlace(checkfrom9[checkfrom9.Count - 1].To))
                                            {
                                                ValueReturned = checkfrom9[checkfrom9.Count - 1].To;
                                            }
                                            else
                                            {
                                                var checkfrom10 = db._connection.Table<Move>().Where(a => a.Oldboard == this.board).Where(b => b.NumOfMillsPC >= 1).Where(c => c.isMill == 1).Where(d => d.Player == 2).ToList();
                                                if (checkfrom10.Count > 0 && IsEmptyPlace(checkfrom10[checkfrom10.Count - 1].To))
                                                {
                                                    ValueReturned = checkfrom10[checkfrom10.Count - 1].To;
                                                }
                                                else
                                                {
                                                    var checkfrom11 = db._connection.Table<Move>().Where(a => a.Oldboard == this.board).Where(c => c.isMill == 1).Where(d => d.Player == 2).ToList();
                                                    if (checkfrom11.Count > 0 && IsEmptyPlace(checkfrom11[checkfrom11.Count - 1].To))
                                                    {
                                                        ValueReturned = checkfrom11[checkfrom11.Count - 1].To;
                                                    }
                                                    else
                                                    {
                                                        // As in tiers 4 to 8, the rest of the Oldboard tiers
                                                        // accept rows of both players.
                                                        var checkfrom12 = db._connection.Table<Move>().Where(a => a.Oldboard == this.board).Where(b => b.NumOfMillsPC >= 2).ToList();
                                                        if (checkfrom12.Count > 0 && IsEmptyPlace(checkfrom12[checkfrom12.Count - 1].To))
                                                        {
                                                            ValueReturned = checkfrom12[checkfrom12.Count - 1].To;
                                                        }
                                                        else
                                                        {
                                                            var checkfrom13 = db._connection.Table<Move>().Where(a => a.Oldboard == this.board).Where(c => c.NumOfMillsPC > 0).ToList();
                                                            if (checkfrom13.Count > 0 && IsEmptyPlace(checkfrom13[checkfrom13.Count - 1].To))
                                                            {
                                                                ValueReturned = checkfrom13[checkfrom13.Count - 1].To;
                                                            }
                                                            else
                                                            {
                                                                var checkfrom14 = db._connection.Table<Move>().Where(a => a.Oldboard == this.board).Where(b => b.NumOfMillsME >= 2).ToList();
                                                                if (checkfrom14.Count > 0 && IsEmptyPlace(checkfrom14[checkfrom14.Count - 1].To))
                                                                {
                                                                    ValueReturned = checkfrom14[checkfrom14.Count - 1].To;
                                                                }
                                                                else
                                                                {
                                                                    // Player 1 rows found through Oldboard name the
                                                                    // point the player took as the second placement
                                                                    // after the matching board.
                                                                    var checkfrom15 = db._connection.Table<Move>().Where(a => a.Oldboard == this.board).Where(b => b.Player == 1).Where(c => c.isMill == 1).ToList();
                                                                    if (checkfrom15.Count > 0 && IsEmptyPlace(checkfrom15[checkfrom15.Count - 1].To))
                                                                    {
                                                                        ValueReturned = checkfrom15[checkfrom15.Count - 1].To;
                                                                    }
                                                                    else
                                                                    {
                                                                        var checkfrom16 = db._connection.Table<Move>().Where(a => a.Oldboard == this.board).Where(b => b.Player == 1).Where(c => c.NumOfMillsME > 1).ToList();
                                                                        if (checkfrom16.Count > 0 && IsEmptyPlace(checkfrom16[checkfrom16.Count - 1].To))
                                                                        {
                                                                            ValueReturned = checkfrom16[checkfrom16.Count - 1].To;
                                                                        }
                                                                        else
                                                                        {
                                                                            // Oldboard2 holds the board two entries back, so a
                                                                            // row matched here records the third placement made
                                                                            // after the matching board.
                                                                            var checkfrom17 = db._connection.Table<Move>().Where(a => a.Oldboard2 == this.board).Where(b => b.NumOfMillsPC >= 2).Where(c => c.isMill == 1).Where(d => d.Player == 2).ToList();
                                                                            if (checkfrom17.Count > 0 && IsEmptyPlace(checkfrom17[checkfrom17.Count - 1].To))
                                                                            {
                                                                                ValueReturned = checkfrom17[checkfrom17.Count - 1].To;
                                                                            }
                                                                            else
                                                                            {
                                                                                var checkfrom18 = db._connection.Table<Move>().Where(a => a.Oldboard2 == this.board).Where(b => b.NumOfMillsPC >= 1).Where(c => c.isMill == 1).Where(d => d.Player == 2).ToList();
                                                                                if (checkfrom18.Count > 0 && IsEmptyPlace(checkfrom18[checkfrom18.Count - 1].To))
                                                                                {
                                                                                    ValueReturned = checkfrom18[checkfrom18.Count - 1].To;
                                                                                }
                                                                                else
                                                                                {
                                                                                    var checkfrom19 = db._connection.Table<Move>().Where(a => a.Oldboard2 == this.board).Where(c => c.isMill == 1).Where(d => d.Player == 2).ToList();
                                                                                    if (checkfrom19.Count > 0 && IsEmptyPlace(checkfrom19[checkfrom19.Count - 1].To))
                                                                                    {
                                                                                        ValueReturned = checkfrom19[checkfrom19.Count - 1].To;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        var checkfrom20 = db._connection.Table<Move>().Where(a => a.Oldboard2 == this.board).Where(b => b.NumOfMillsPC >= 2).ToList();
                                                                                        if (checkfrom20.Count > 0 && IsEmptyPlace(checkfrom20[checkfrom20.Count - 1].To))
                                                                                        {
                                                                                            ValueReturned = checkfrom20[checkfrom20.Count - 1].To;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            var checkfrom21 = db._connection.Table<Move>().Where(a => a.Oldboard2 == this.board).Where(c => c.NumOfMillsPC > 0).ToList();
                                                                                            if (checkfrom21.Count > 0 && IsEmptyPlace(checkfrom21[checkfrom21.Count - 1].To))
                                                                                            {
                                                                                                ValueReturned = checkfrom21[checkfrom21.Count - 1].To;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                var checkfrom22 = db._connection.Table<Move>().Where(a => a.Oldboard2 == this.board).Where(b => b.NumOfMillsME >= 2).ToList();
                                                                                                if (checkfrom22.Count > 0 && IsEmptyPlace(checkfrom22[checkfrom22.Count - 1].To))
                                                                                                {
                                                                                                    ValueReturned = checkfrom22[checkfrom22.Count - 1].To;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    var checkfrom23 = db._connection.Table<Move>().Where(a => a.Oldboard2 == this.board).Where(b => b.Player == 1).Where(c => c.isMill == 1).ToList();
                                                                                                    if (checkfrom23.Count > 0 && IsEmptyPlace(checkfrom23[checkfrom23.Count - 1].To))
                                                                                                    {
                                                                                                        ValueReturned = checkfrom23[checkfrom23.Count - 1].To;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        var checkfrom24 = db._connection.Table<Move>().Where(a => a.Oldboard2 == this.board).Where(b => b.Player == 1).Where(c => c.NumOfMillsME > 1).ToList();
                                                                                                        if (checkfrom24.Count > 0 && IsEmptyPlace(checkfrom24[checkfrom24.Count - 1].To))
                                                                                                        {
                                                                                                            ValueReturned = checkfrom24[checkfrom24.Count - 1].To;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            // Oldboard3 matches mean the proposed point was the
                                                                                                            // fourth placement after the matching board.
                                                                                                            var checkfrom25 = db._connection.Table<Move>().Where(a => a.Oldboard3 == this.board).Where(b => b.NumOfMillsPC >= 2).Where(c => c.isMill == 1).Where(d => d.Player == 2).ToList();
                                                                                                            if (checkfrom25.Count > 0 && IsEmptyPlace(checkfrom25[checkfrom25.Count - 1].To))
                                                                                                            {
                                                                                                                ValueReturned = checkfrom25[checkfrom25.Count - 1].To;
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                var checkfrom26 = db._connection.Table<Move>().Where(a => a.Oldboard3 == this.board).Where(b => b.NumOfMillsPC >= 1).Where(c => c.isMill == 1).Where(d => d.Player == 2).ToList();
                                                                                                                if (checkfrom26.Count > 0 && IsEmptyPlace(checkfrom26[checkfrom26.Count - 1].To))
                                                                                                                {
                                                                                                                    ValueReturned = checkfrom26[checkfrom26.Count - 1].To;
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    var checkfrom27 = db._connection.Table<Move>().Where(a => a.Oldboard3 == this.board).Where(c => c.isMill == 1).Where(d => d.Player == 2).ToList();
                                                                                                                    if (checkfrom27.Count > 0 && IsEmptyPlace(checkfrom27[checkfrom27.Count - 1].To))
                                                                                                                    {
                                                                                                                        ValueReturned = checkfrom27[checkfrom27.Count - 1].To;
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        var checkfrom28 = db._connection.Table<Move>().Where(a => a.Oldboard3 == this.board).Where(b => b.NumOfMillsPC >= 2).ToList();
                                                                                                                        if (checkfrom28.Count > 0 && IsEmptyPlace(checkfrom28[checkfrom28.Count - 1].To))
                                                                                                                        {
                                                                                                                            ValueReturned = checkfrom28[checkfrom28.Count - 1].To;
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            var checkfrom29 = db._connection.Table<Move>().Where(a => a.Oldboard3 == this.board).Where(c => c.NumOfMillsPC > 0).ToList();
                                                                                                                            if (checkfrom29.Count > 0 && IsEmptyPlace(checkfrom29[checkfrom29.Count - 1].To))
                                                                                                                            {
                                                                                                                                ValueReturned = checkfrom29[checkfrom29.Count - 1].To;
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                var checkfrom30 = db._connection.Table<Move>().Where(a => a.Oldboard3 == this.board).Where(b => b.NumOfMillsME >= 2).ToList();
                                                                                                                                if (checkfrom30.Count > 0 && IsEmptyPlace(checkfrom30[checkfrom30.Count - 1].To))
                                                                                                                                {
                                                                                                                                    ValueReturned = checkfrom30[checkfrom30.Count - 1].To;
                                                                                                                                }
                                                                                                                                else
                                                                                                                                {
                                                                                                                                    var checkfrom31 = db._connection.Table<Move>().Where(a => a.Oldboard3 == this.board).Where(b => b.Player == 1).Where(c => c.isMill == 1).ToList();
                                                                                                                                    if (checkfrom31.Count > 0 && IsEmptyPlace(checkfrom31[checkfrom31.Count - 1].To))
                                                                                                                                    {
                                                                                                                                        ValueReturned = checkfrom31[checkfrom31.Count - 1].To;
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                    {
                                                                                                                                        var checkfrom32 = db._connection.Table<Move>().Where(a => a.Oldboard3 == this.board).Where(b => b.Player == 1).Where(c => c.NumOfMillsME > 1).ToList();
                                                                                                                                        if (checkfrom32.Count > 0 && IsEmptyPlace(checkfrom32[checkfrom32.Count - 1].To))
                                                                                                                                        {
                                                                                                                                            ValueReturned = checkfrom32[checkfrom32.Count - 1].To;
                                                                                                                                        }
                                                                                                                                        else
                                                                                                                                        {
                                                                                                                                            // Oldboard4 is the oldest board a row keeps; matches
                                                                                                                                            // here propose the fifth placement after the
                                                                                                                                            // matching board.
                                                                                                                                            var checkfrom33 = db._connection.Table<Move>().Where(a => a.Oldboard4 == this.board).Where(b => b.NumOfMillsPC >= 2).Where(c => c.isMill == 1).Where(d => d.Player == 2).ToList();
                                                                                                                                            if (checkfrom33.Count > 0 && IsEmptyPlace(checkfrom33[checkfrom33.Count - 1].To))
                                                                                                                                            {
                                                                                                                                                ValueReturned = checkfrom33[checkfrom33.Count - 1].To;
                                                                                                                                            }
                                                                                                                                            else
                                                                                                                                            {
                                                                                                                                                var checkfrom34 = db._connection.Table<Move>().Where(a => a.Oldboard4 == this.board).Where(b => b.NumOfMillsPC >= 1).Where(c => c.isMill == 1).Where(d => d.Player == 2).ToList();
                                                                                                                                                if (checkfrom34.Count > 0 && IsEmptyPlace(checkfrom34[checkfrom34.Count - 1].To))
                                                                                                                                                {
                                                                                                                                                    ValueReturned = checkfrom34[checkfrom34.Count - 1].To;
                                                                                                                                                }
                                                                                                                                                else
                                                                                                                                                {
                                                                                                                                                    var checkfrom35 = db._connection.Table<Move>().Where(a => a.Oldboard4 == this.board).Where(c => c.isMill == 1).Where(d => d.Player == 2).ToList();
                                                                                                                                                    if (checkfrom35.Count > 0 && IsEmptyPlace(checkfrom35[checkfrom35.Count - 1].To))
                                                                                                                                                    {
                                                                                                                                                        ValueReturned = checkfrom35[checkfrom35.Count - 1].To;
                                                                                                                                                    }
                                                                                                                                                    else
                                                                                                                                                    {
                                                                                                                                                        var checkfrom36 = db._connection.Table<Move>().Where(a => a.Oldboard4 == this.board).Where(b => b.NumOfMillsPC >= 2).ToList();
                                                                                                                                                        if (checkfrom36.Count > 0 && IsEmptyPlace(checkfrom36[checkfrom36.Count - 1].To))
                                                                                                                                                        {
                                                                                                                                                            ValueReturned = checkfrom36[checkfrom36.Count - 1].To;
                                                                                                                                                        }
                                                                                                                                                        else
                                                                                                                                                        {
                                                                                                                                                            var checkfrom37 = db._connection.Table<Move>().Where(a => a.Oldboard4 == this.board).Where(c => c.NumOfMillsPC > 0).ToList();
                                                                                                                                                            if (checkfrom37.Count > 0 && IsEmptyPlace(checkfrom37[checkfrom37.Count - 1].To))
                                                                                                                                                            {
                                                                                                                                                                ValueReturned = checkfrom37[checkfrom37.Count - 1].To;
                                                                                                                                                            }
                                                                                                                                                            else
                                                                                                                                                            {
                                                                                                                                                                var checkfrom38 = db._connection.Table<Move>().Where(a => a.Oldboard4 == this.board).Where(b => b.NumOfMillsME >= 2).ToList();
                                                                                                                                                                if (checkfrom38.Count > 0 && IsEmptyPlace(checkfrom38[checkfrom38.Count - 1].To))
                                                                                                                                                                {
                                                                                                                                                                    ValueReturned = checkfrom38[checkfrom38.Count - 1].To;
                                                                                                                                                                }
                                                                                                                                                                else
                                                                                                                                                                {
                                                                                                                                                                    var checkfrom39 = db._connection.Table<Move>().Where(a => a.Oldboard4 == this.board).Where(b => b.Player == 1).Where(c => c.isMill == 1).ToList();
                                                                                                                                                                    if (checkfrom39.Count > 0 && IsEmptyPlace(checkfrom39[checkfrom39.Count - 1].To))
                                                                                                                                                                    {
                                                                                                                                                                        ValueReturned = checkfrom39[checkfrom39.Count - 1].To;
                                                                                                                                                                    }
                                                                                                                                                                    else
                                                                                                                                                                    {
                                                                                                                                                                        var checkfrom40 = db._connection.Table<Move>().Where(a => a.Oldboard4 == this.board).Where(b => b.Player == 1).Where(c => c.NumOfMillsME > 1).ToList();
                                                                                                                                                                        if (checkfrom40.Count > 0 && IsEmptyPlace(checkfrom40[checkfrom40.Count - 1].To))
                                                                                                                                                                        {
                                                                                                                                                                            ValueReturned = checkfrom40[checkfrom40.Count - 1].To;
                                                                                                                                                                        }
                                                                                                                                                                        else
                                                                                                                                                                        {
                                                                                                                                                                            // All 40 tiers failed, so the rule-based choice
                                                                                                                                                                            // decides. It returns 0 when no point is empty.
                                                                                                                                                                            ValueReturned = FindBestPlace4Set();
                                                                                                                                                                        }
                                                                                                                                                                    }
                                                                                                                                                                }
                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Same fallback when no recorded row starts from this exact board.
            ValueReturned = FindBestPlace4Set();
        }
    }

    /// <summary>
    /// Board string for the current position. SelectMatched writes it and every query lambda reads
    /// it as this.board.
    /// </summary>
    public string board;
    /// <summary>
    /// Result of SelectMatched: a point from 1 to 24, or 0 when FindBestPlace4Set finds no empty
    /// point. PointTapped places a piece only when this value is an empty point.
    /// </summary>
    public int ValueReturned;
    /// <summary>
    /// Rows whose board equals the board last passed to GetDB. Each call replaces the whole list.
    /// </summary>
    public List<Move> MovesList = new List<Move>();
    // Index n (1 to 16) is a mill of the player on line n, n + 16 one of the computer.
    public bool[] MillFoundBarwanjya = new bool[33];
    public bool[] BarwanjyaKeys = new bool[327];

    // The 24 points, from index 1: 0 empty, 1 the player, 2 the computer.
    public int[] BoardPoints = new int[25];

    // The boards before the last placement's board, newest first, as a Move row records them.
    private string[] OldBoards = new string[4];

    /// <summary>
    /// Connection wrapper created in Awake. GetDB and PlacePiece go through it, so both need Awake
    /// to have run first.
    /// </summary>
    private DataService dataService;

    // The 16 lines in the order CheckBarwajya numbers them: the outer, middle and inner squares,
    // then the four cross lines.
    private static readonly int[,] MillLines =
    {
        { 1, 2, 3 }, { 3, 4, 5 }, { 5, 6, 7 }, { 7, 8, 1 },
        { 9, 10, 11 }, { 11, 12, 13 }, { 13, 14, 15 }, { 15, 16, 9 },
        { 17, 18, 19 }, { 19, 20, 21 }, { 21, 22, 23 }, { 23, 24, 17 },
        { 2, 10, 18 }, { 4, 12, 20 }, { 6, 14, 22 }, { 8, 16, 24 }
    };

    /// <summary>
    /// Unity calls Awake once when this component's object is initialised. It opens the table
    /// connection that GetDB and PlacePiece use.
    /// </summary>
    void Awake()
    {
        dataService = new DataService("Moves.db");
    }

    /// <summary>
    /// A tap on board point Point. An empty point takes the player's piece, and the computer then
    /// places on the point that SelectMatched chooses, if any point is left.
    /// </summary>
    public void PointTapped(int Point)
    {
        // The range test inside IsEmptyPlace also turns away point numbers outside 1 to 24.
        if (!IsEmptyPlace(Point))
        {
            // A tap on a filled point changes nothing, and the computer does not move either.
            return;
        }
        // The player's piece goes in first, so the board that SelectMatched reads and keys its
        // search on already includes it.
        PlacePiece(Point, 1);
        // Sets ValueReturned; it does not place anything itself.
        SelectMatched();
        // ValueReturned is 0 when no point is free, and IsEmptyPlace(0) is false. So a full board
        // ends the turn without a computer piece.
        if (IsEmptyPlace(ValueReturned))
        {
            PlacePiece(ValueReturned, 2);
        }
    }

    // Places and records a piece of Player (1 the player, 2 the computer).
    private void PlacePiece(int Point, int Player)
    {
        // Taken before the piece is set. It is stored as the row's board, the value SelectMatched
        // compares with its current board.
        string Before = GetBoardState();
        BoardPoints[Point] = Player;
        // Must come after the assignment above, so that the flags include the new piece. The
        // counts and ClosedMill below are derived from those flags.
        FindMills();
        // CheckBarwajya's return value is only logged here; the placement goes on whatever it
        // returns.
        int Code = CheckBarwajya();
        if (Code != 0)
        {
            Debug.Log("Running mill code " + Code);
        }
        bool ClosedMill = false;
        for (int line = 1; line <= 16; line++)
        {
            if ((MillLines[line - 1, 0] == Point || MillLines[line - 1, 1] == Point || MillLines[line - 1, 2] == Point) && MillFoundBarwanjya[line + (Player - 1) * 16])
            {
                ClosedMill = true;
            }
        }
        // NumOfMillsPC counts flags 17 to 32 (Skip(17)) and NumOfMillsME counts flags 1 to 16
        // (Skip(1).Take(16)), both measured after this placement. Until four placements have been
        // stored, the later OldBoards entries are still null.
        dataService._connection.Insert(new Move
        {
            board = Before,
            Oldboard = OldBoards[0],
            Oldboard2 = OldBoards[1],
            Oldboard3 = OldBoards[2],
            Oldboard4 = OldBoards[3],
            To = Point,
            Player = Player,
            isMill = ClosedMill ? 1 : 0,
            NumOfMillsPC = MillFoundBarwanjya.Skip(17).Count(m => m),
            NumOfMillsME = MillFoundBarwanjya.Skip(1).Take(16).Count(m => m)
        });
        // Shifts the history: Before becomes the newest entry and the oldest drops out. After
        // placements from boards B1, B2 and B3, the array reads B3, B2, B1 and one null. This must
        // come after the insert, so the row stores the boards from before this placement.
        OldBoards = new[] { Before, OldBoards[0], OldBoards[1], OldBoards[2] };
    }

    // Sets MillFoundBarwanjya from the board.
    private void FindMills()
    {
        // All 32 flags are recomputed from BoardPoints on each call, so none carries over from an
        // earlier one. Index 0 is never set.
        for (int line = 1; line <= 16; line++)
        {
            // A line counts as a mill only when all three of its points hold that player.
            MillFoundBarwanjya[line] = CountOnLine(line, 1) == 3;
            MillFoundBarwanjya[line + 16] = CountOnLine(line, 2) == 3;
        }
    }

    private int CountOnLine(int line, int Player)
    {
        int Count = 0;
        for (int i = 0; i < 3; i++)
        {
            if (BoardPoints[MillLines[line - 1, i]] == Player)
            {
                Count++;
            }
        }
        return Count;
    }

    /// <summary>
    /// One digit per point from 1 to 24 in order, skipping the unused index 0, so the string has 24
    /// characters. An empty board is 24 zeros.
    /// </summary>
    public string GetBoardState()
    {
        return string.Concat(BoardPoints.Skip(1));
    }

    // Fills MovesList with the recorded moves for this board.
    private void GetDB(string Board)
    {
        // Compares with the Board parameter, not the board field, though SelectMatched passes the
        // same value.
        MovesList = dataService._connection.Table<Move>().Where(a => a.board == Board).ToList();
    }

    private bool IsEmptyPlace(int Point)
    {
        // The bounds are checked before indexing, so 0 or 25 return false instead of throwing.
        // This is what lets 0 stand for no move.
        return Point >= 1 && Point <= 24 && BoardPoints[Point] == 0;
    }

    /// <summary>
    /// Closes one of the computer's mills, else blocks one of the player's, else takes the first
    /// empty point. Returns 0 when no point is empty.
    /// </summary>
    private int FindBestPlace4Set()
    {
        // Player 2 goes first, so the computer completes one of its own lines before blocking one
        // of the player's. Within each player, lines are searched in MillLines order.
        for (int Player = 2; Player >= 1; Player--)
        {
            for (int line = 0; line < 16; line++)
            {
                // Example: the computer holds points 1 and 2 and point 3 is empty, so row 0 is
                // open and 3 is returned.
                if (OpenMill(MillLines[line, 0], MillLines[line, 1], MillLines[line, 2], Player))
                {
                    // OpenMill guarantees that exactly one point on the line is empty, and this
                    // loop returns it.
                    for (int i = 0; i < 3; i++)
                    {
                        if (IsEmptyPlace(MillLines[line, i]))
                        {
                            return MillLines[line, i];
                        }
                    }
                }
            }
        }
        // With no open line for either side, the lowest-numbered empty point is taken.
        for (int Point = 1; Point <= 24; Point++)
        {
            if (IsEmptyPlace(Point))
            {
                return Point;
            }
        }
        // Reached only when all 24 points are filled.
        return 0;
    }

    // Two of a, b and c are the player's and the third is empty.
    private bool InnerThereisOpenMillOther(int a, int b, int c, int line)
    {
        // Player 1 form of OpenMill, the same test FindBestPlace4Set uses when it blocks.
        return OpenMill(a, b, c, 1);
    }

    // Two of a, b and c are the computer's and the third is empty.
    private bool InnerThereisOpenMillPC(int a, int b, int c, int line)
    {
        // Player 2 form of OpenMill, the same test FindBestPlace4Set uses to complete a computer
        // line.
        return OpenMill(a, b, c, 2);
    }

    /// <summary>
    /// Points a, b and c must lie in 0 to 24, since BoardPoints is indexed before any range check.
    /// </summary>
    private bool OpenMill(int a, int b, int c, int Player)
    {
        // Each held point adds one, so Held ranges from 0 to 3.
        int Held = (BoardPoints[a] == Player ? 1 : 0) + (BoardPoints[b] == Player ? 1 : 0) + (BoardPoints[c] == Player ? 1 : 0);
        // With two points held by Player, an empty point can only be the third one. So true means
        // the line is one placement away from a mill.
        return Held == 2 && (IsEmptyPlace(a) || IsEmptyPlace(b) || IsEmptyPlace(c));
    }

    // The gap is empty and the player holds the point next to it.
    private bool InerThereisOpenMillOtherCondition2(int Gap, int From)
    {
        // From must lie in 0 to 24 because it indexes BoardPoints unchecked. Gap may be any
        // number, since IsEmptyPlace rejects values out of range.
        return IsEmptyPlace(Gap) && BoardPoints[From] == 1;
    }

    // The gap is empty and the computer holds the point next to it.
    private bool InerThereisOpenMillPCCondition2(int Gap, int From)
    {
        // Same range rule as the player form: From indexes BoardPoints directly.
        return IsEmptyPlace(Gap) && BoardPoints[From] == 2;
    }
}
