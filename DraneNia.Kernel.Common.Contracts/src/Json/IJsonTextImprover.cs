/*
 * Rounds number text, singly or throughout a JSON string, to the given precission.
 */
namespace DraneNia.Kernel.Common.Contracts.Json
{
    public interface IJsonTextImprover
    {
        string RoundDoublesInJson(string jsonInput, int precission);

        string RoundDouble(string doubleString, int precission);
    }
}
