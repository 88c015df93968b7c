namespace CalculationTester {
    /// <summary>What a node of the tester's tree holds: a group, a calculation, its test list or one test.</summary>
    public enum eNodeType { None, Group, CalcTest, TestList, TestIO }
}
