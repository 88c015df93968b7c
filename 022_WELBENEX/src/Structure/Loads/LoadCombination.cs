using System;
using System.Collections.Generic;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Structure.Loads {

	// Load struct of LoadCombination
	[Serializable]
	public class LoadCombination {

		#region public fields
		// default prefix name for analytical model items when using automatically generated names
		public const string DEFAULT_NAME_PREFIX = "CO";
		#endregion

		/// <summary>
		/// Unlike load cases, a combination has no constructor arguments, so name, description and
		/// type start null or default until set.
		/// </summary>
		private string m_name;
		private string m_description;
		private CombinationType m_type;

// ReSharper disable once InconsistentNaming
		private readonly List<LoadCaseComb> m_loadCases = new List<LoadCaseComb>();

		#region Class LoadCaseComb
		/// <summary>
		/// Pairs one load case with its factor, for example a case with coefficient 1.35
		/// contributes 1.35 times its load.
		/// </summary>
		public class LoadCaseComb {
			private readonly LoadCase m_refLoadCase;
			private double m_coefficient;

			public LoadCaseComb(LoadCase _loadCase, double _coefficient) {
				m_refLoadCase = _loadCase;
				m_coefficient = _coefficient;
			}

			public LoadCase loadCase {
				get {
					return m_refLoadCase;
				}
			}

			public double coefficient {
				get {
					return m_coefficient;
				}
				set {
					m_coefficient = value;
				}
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// No check for null or duplicate load cases; each call appends a new entry.
		/// </summary>
		public void addLoadCase(LoadCase _loadCase, double _coefficient) {
			var loadCaseComb = new LoadCaseComb(_loadCase, _coefficient);
			m_loadCases.Add(loadCaseComb);
		}

		/// <summary>
		/// Valid indices run from 0 to count - 1; anything else fails the DBC requirement.
		/// </summary>
		public LoadCaseComb getLoadCaseComb(int _index) {
			DBCCond.Require(_index >= 0, "Invalid index");
			DBCCond.Require(_index < m_loadCases.Count, "Invalid index");
			return m_loadCases[_index];
		}
		#endregion

		#region Public Fields
		// Get or set name of the item
		public string name
		{
			get
			{
				return m_name;
			}
			set
			{
				m_name = value;
			}
		}

		// Get or set description of the item
		public string description
		{
			get
			{
				return m_description;
			}
			set
			{
				m_description = value;
			}
		}

		// Get or set type of the load combination
		public CombinationType type
		{
			get
			{
				return m_type;
			}
			set
			{
				m_type = value;
			}
		}

		// Get total number of load cases in the combination
		public int count {
			get { return m_loadCases.Count; }
		}

		#endregion

	}
}
