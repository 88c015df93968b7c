namespace Results64Enums {
  /// <summary>
  /// FEM result types. 2, 17 and 31 are the numbers that callers also pass as plain integers
  /// (slab mesh info, node reactions, beam section info).
  /// </summary>
  public enum eResultType {
    belveNixDeformations = 1,
    belveNixInnerForces = 2,
    belveNixInnerForces_Extended = 3,
    belveNixStress = 4,
    belveNixStrains = 5,
    eResultTypeSlabStress = 6,
    eResultTypeLocInternForce = 7,
    eRT_NodeDisplacements = 8,
    eRT_Deformation_1D = 9,
    eRT_InternalForce_1D = 10,
    eResultTypeReactionsSupport0D = 11,
    eResultTypeReactionsSupport1D = 12,
    eResultTypeIntensitySupport1D = 13,
    eReactionsNodes = 17,
    belveNixBeamInnerForces = 31,
    belveNixBeamDeformation = 32,
    belveNixBeamRelativeDeformation = 33
  }
}
