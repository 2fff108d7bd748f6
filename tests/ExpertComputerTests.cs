using System.Collections.Generic;
using System.Linq;
using Xunit;

public class ExpertComputerTests : GameTest
{
	ExpertComputerVSGameManager game;

	void NewGame()
	{
		Start();
		Run("click OnePlayerBTN");
		game = Get<ExpertComputerVSGameManager>();
	}

	void Set(int side, params int[] points)
	{
		foreach (int point in points) {
			game.BoardPoints [point] = side;
		}
	}

	[Fact]
	public void ATapPlacesThePlayersPieceAndTheComputerAnswersOnAnEmptyPoint()
	{
		NewGame();
		string output = Run("place 5");
		Assert.Contains("you placed on 5", output);
		Assert.Contains("computer placed on", output);
		Assert.Equal(1, game.GetBoardState().Count(c => c == '2'));
		string board = game.GetBoardState();
		Assert.Contains("nothing changed", Run("place 5"));
		Assert.Equal(board, game.GetBoardState());
		// With the last point taken, the computer has nowhere to go.
		for (int point = 1; point <= 23; point++) {
			game.BoardPoints [point] = point % 2 + 1;
		}
		Run("place 24");
		Assert.DoesNotContain('0', game.GetBoardState());
	}

	[Fact]
	public void TheComputerPlacesFromTheStrongestUsableRecordedMove()
	{
		const string afterTap = "100000000000000000000000";
		Assert.Equal(7, Answer(new Move { board = afterTap, Player = 1, isMill = 1, To = 5 }, new Move { board = afterTap, Player = 2, isMill = 1, NumOfMillsPC = 1, To = 7 }));
		// A row whose point is taken falls through to the next step.
		Assert.Equal(6, Answer(new Move { board = afterTap, Player = 2, isMill = 1, NumOfMillsPC = 2, To = 1 }, new Move { board = afterTap, Player = 1, isMill = 1, To = 6 }));
		// A row recorded against an older position counts when this board's rows give no usable move.
		Assert.Equal(8, Answer(new Move { board = afterTap, Player = 2, isMill = 1, To = 1 }, new Move { Oldboard = afterTap, Player = 2, isMill = 1, NumOfMillsPC = 1, To = 8 }));
		// With no row for this board, the general search decides, even where older rows match.
		Assert.Equal(2, Answer(new Move { Oldboard = afterTap, Player = 2, isMill = 1, NumOfMillsPC = 1, To = 8 }));
	}

	// The point the computer answers a tap on point 1 with, when only these moves are recorded.
	int Answer(params Move[] recorded)
	{
		NewGame();
		var db = new DataService("Moves.db");
		db._connection.DeleteAll<Move>();
		db._connection.InsertAll(recorded);
		Run("place 1");
		return game.GetBoardState().IndexOf('2') + 1;
	}

	[Fact]
	public void WithoutRecordedMovesTheComputerClosesItsOwnMillElseBlocksThePlayers()
	{
		NewGame();
		Set(2, 17, 18);
		Set(1, 9);
		Assert.Contains("computer placed on 19", Run("place 10"));
		Assert.Contains("computer placed on 11", Run("place 3"));
	}

	[Fact]
	public void EachPlacementIsRecordedAndASecondGameFindsTheFirstGamesRows()
	{
		NewGame();
		Run("place 1", "place 9");
		Set(2, 4);
		Run("place 10");
		List<Move> rows = new DataService("Moves.db")._connection.Table<Move>().ToList();
		Assert.Equal(new[] { 1, 2, 9, 3, 10, 5 }, rows.Select(r => r.To));
		Assert.Equal(new[] { 1, 2, 1, 2, 1, 2 }, rows.Select(r => r.Player));
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 1 }, rows.Select(r => r.isMill));
		Assert.Equal((1, 0), (rows [5].NumOfMillsPC, rows [5].NumOfMillsME));
		Assert.Equal(new string('0', 24), rows [0].board);
		for (int i = 0; i < rows.Count; i++) {
			string[] older = Enumerable.Range(1, 4).Select(k => i >= k ? rows [i - k].board : null).ToArray();
			Assert.Equal(older, new[] { rows [i].Oldboard, rows [i].Oldboard2, rows [i].Oldboard3, rows [i].Oldboard4 });
		}
		NewGame();
		Run("place 1");
		Assert.Contains(game.MovesList, m => m.Player == 2 && m.To == 2);
	}

	[Fact]
	public void ARunningMillOfThePlayerIsReportedOnceAndTheMillsFollowTheBoard()
	{
		NewGame();
		Set(1, 2, 3, 8, 16);
		Assert.Contains("Running mill code 1\n", Run("place 24"));
		Assert.True(game.MillFoundBarwanjya [16]);
		Set(0, 1);
		Assert.DoesNotContain("Running mill", Run("place 12"));
		Set(0, 24);
		Run("place 20");
		Assert.False(game.MillFoundBarwanjya [16]);
	}

	[Fact]
	public void ARunningMillOfTheComputerSilencesTheCheckOfItsPieceMovingBack()
	{
		NewGame();
		Set(2, 7, 8, 1, 10, 18);
		Assert.Contains("Running mill code 105", Run("place 24"));
		// The computer closed its cross line on 2; its piece on 1 now stands as if moved there.
		Set(0, 1);
		Assert.DoesNotContain("Running mill code 76", Run("place 21"));
	}
}
