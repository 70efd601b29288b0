/*
 * Turns target counts, either a whole dictionary or one key and amount, into an integer score.
 */
using System.Collections.Generic;

public interface IScoreCalculator {
	int Evaluate(Dictionary<string, int> targets);
	int Evaluate(string type_key, int amount);
}
