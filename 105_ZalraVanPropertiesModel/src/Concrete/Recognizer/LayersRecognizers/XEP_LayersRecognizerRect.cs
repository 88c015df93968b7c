/*
 * Recognizes longitudinal reinforcement layers in a rectangular section from the bars in an EMD
 * directory. RecognizeLongData fills stirrup positions, then RecognizeLayersData groups bars into
 * horizontal layers by Y, checks each layer's bars for count, diameter, spacing, detailing and
 * material, derives each layer's position and its distance from the stirrup-adjacent layer, checks
 * bar ends against the stirrups, and marks side layers. The result becomes layer data, which gets
 * one final check. Any failed check returns null with eUnknownLayout. Init must be called first,
 * because it supplies the mandrel, stirrup diameter and stirrup flag passed to side-layer
 * recognition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.Recognizer;
using ZalraVanProperties.Model.Abstract.Recognizer.LayersRecognizers;
using ZalraVanProperties.Model.Abstract.ReinfPositions;
using ZalraVanProperties.Model.Concrete.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Concrete.Recognizer.Helpers;
using PrideLor.Math;
using PrideLor.Utility;
using XEP_DrawFramework.Shared.Infrastructure;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdDirectory.Interface;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.Recognizer.LayersRecognizers
{
  /// <summary>
  /// Rectangular-section layer recognizer. Bars whose Y coordinates match within tolerance share
  /// one layer, and a layer is top when its Y is above the origin, bottom otherwise.
  /// </summary>
  internal class XEP_LayersRecognizerRect : XEP_LayersRecognizerBase, IXEP_LayersRecognizerRect
  {
    /// <summary>
    /// Tolerances in metres. The Y one decides whether two bars share a layer, the X ones check bar
    /// spacing and end positions, and the coarser stirrup one matches a layer's outer edge to a
    /// stirrup.
    /// </summary>
    private const double c_barDistancePrecisionY = 0.00001; //[m]
    private const double c_barDistancePrecisionX = 0.00001; //[m]
    private const double c_firslastBarPositionPrecisionX = 0.00001; //[m]
    private const double c_stirrupPositionPrecisionY = 0.0001; //[m]

    private readonly IXEP_RecognizeKey m_recKey;
    private readonly IXEP_Resolver<XEP_LongitudinalLayoutData> m_longLayoutDataRes;
    private readonly IXEP_Resolver<IXEP_StirrupPositions> m_stirrupsPositionsRes;
    private readonly XEP_StirrupPositionsHelper m_stirrupHelper;
    private readonly IXEP_SideLayersRecognizer m_sideLayersRecognizer;
    private readonly XEP_RoundingHelper m_roundingCalc;
    /// <summary>
    /// Set on each RecognizeLongData call and read by the stirrup-position checks that follow it.
    /// </summary>
    private IXEP_StirrupPositions m_stirrupsPositions;
    /// <summary>
    /// Set on each RecognizeLongData call; only non-beam members must have exactly one top and one
    /// bottom adjacent layer.
    /// </summary>
    private XEP_eMemberType m_memberType;
    /// <summary>
    /// Values from Init, used only to hand on to the side-layer recognizer.
    /// </summary>
    private double m_mandrel;
    private double m_stirrupD;
    private bool m_bAreStirrups;

    public XEP_LayersRecognizerRect(IXEP_RecognizeKey recKey, IXEP_Resolver<IXEP_StirrupPositions> stirrupsPositionsRes, IXEP_Resolver<XEP_StirrupPositionsHelper> stirrupsPositionsHelperRes, IXEP_Resolver<XEP_LongitudinalLayoutData> longLayoutDataRes, IXEP_SideLayersRecognizer sideLayersRecognizer)
    {
      this.m_recKey = recKey;
      this.m_longLayoutDataRes = longLayoutDataRes;
      this.m_stirrupsPositionsRes = stirrupsPositionsRes;
      // The stirrup helper is resolved once and reused, while stirrup positions and layout data
      // are resolved anew on each recognition.
      this.m_stirrupHelper = stirrupsPositionsHelperRes.Resolve();
      this.m_sideLayersRecognizer = sideLayersRecognizer;
      this.m_roundingCalc = new XEP_RoundingHelper();
    }

    public void Init(double mandrel, double stirrupD, bool bAreStirrups)
    {
      this.m_mandrel = mandrel;
      this.m_stirrupD = stirrupD;
      this.m_bAreStirrups = bAreStirrups;
    }

    public IXEP_LongitudinalLayoutData RecognizeLongData(IXEP_EmdDirectory emdDir, XEP_eMemberType memberType, out IXEP_eReinfRecognitionResult recognizeResult)
    {
      // Member type and stirrup positions must be stored before RecognizeLayersData runs, because
      // its checks read both fields.
      this.m_memberType = memberType;
      this.m_stirrupsPositions = this.PrepareStirrupsPositions(emdDir);

      // layers is null when recognition fails, and the returned layout data then carries no
      // layers.
      IXEP_LayersData layers = this.RecognizeLayersData(emdDir, out recognizeResult);

      XEP_LongitudinalLayoutData longLayoutData = this.m_longLayoutDataRes.Resolve();
      longLayoutData.Layers = layers;
      return longLayoutData;
    }

    private IXEP_LayersData RecognizeLayersData(IXEP_EmdDirectory emdDir, out IXEP_eReinfRecognitionResult recognizeResult)
    {
      // Bars are grouped into layers keyed by Y, using the key creation, comparison and layer
      // creation overrides below.
      Dictionary<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> layersDict = this.SortToLayers<XEP_BarsLayerKeyRect, XEP_BarsLayerRect>(emdDir);

      // Per-layer bar checks run before any properties are derived. This order matters because
      // later steps assume each layer has at least two bars of one diameter.
      if (!this.CheckAfterSortedToLayers(layersDict))
      {
        recognizeResult = IXEP_eReinfRecognitionResult.eUnknownLayout;
        return null;
      }

      // Sets diameter, position and distance on every layer. The first-and-last-bar check after it
      // needs both diameter and distance.
      this.CalculateLayerProperties(layersDict);

      if (!this.CheckAfterFinishedLayers(layersDict))
      {
        recognizeResult = IXEP_eReinfRecognitionResult.eUnknownLayout;
        return null;
      }

      // Side layers are marked only after distances are computed, so CreateLayersData sees the
      // final positions, including eSide.
      this.RecognizeSideLayer(layersDict);

      IXEP_LayersData layersData = this.CreateLayersData(layersDict);

      if (!this.CheckAfterFinishedLayersData(layersData.Items.Values.ToList()))
      {
        recognizeResult = IXEP_eReinfRecognitionResult.eUnknownLayout;
        return null;
      }

      recognizeResult = IXEP_eReinfRecognitionResult.eRecognized_Fully;
      return layersData;
    }

    protected override T CreateLayerKey<T>(IXEP_BarIO bar)
    {
      XEP_BarsLayerKeyRect key = new XEP_BarsLayerKeyRect(bar.Y);
      return key as T;
    }

    protected override bool CompareKeys<T>(T key1, T key2)
    {
      XEP_BarsLayerKeyRect d1 = key1 as XEP_BarsLayerKeyRect;
      XEP_BarsLayerKeyRect d2 = key2 as XEP_BarsLayerKeyRect;
      // Two bars fall into the same layer when their Y values differ by no more than the 1e-5 m
      // tolerance, for example 0.20000 and 0.200008.
      if (XEP_MathUtils.CompareDouble(d1.Y, d2.Y, XEP_LayersRecognizerRect.c_barDistancePrecisionY))
      {
        return true;
      }

      return false;
    }

    protected override U CreateLayerFromBar<T, U>(IXEP_BarIO bar, T key)
    {
      XEP_BarsLayerKeyRect d = key as XEP_BarsLayerKeyRect;
      XEP_BarsLayerRect layer = new XEP_BarsLayerRect(d);
      layer.Bars.Add(bar);
      // The layer takes its material from its first bar, and CheckLayersMaterial later compares
      // every bar against it.
      layer.RefMaterial = bar.RefMaterial;
      return layer as U;
    }

    private bool CheckAfterFinishedLayers(Dictionary<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> layersDict)
    {
      // Without stirrups there are no reference positions in X, so end positions are not checked.
      if (!this.AreAnyStirrups())
      {
        return true;
      }

      return this.CheckFirstLastBarsPositions(layersDict);
    }

    private bool CheckFirstLastBarsPositions(Dictionary<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> layersDict)
    {
      double rounding = this.CalcRounding();
      // Inner limits of the stirrup extremes, shifted inward by the bend rounding at each side.
      double stirrupMinPosRounded = this.m_stirrupHelper.GetStirrupXPosition(XEP_StirrupPositionsHelper.XEP_eExtremeType.eMin, this.m_stirrupsPositions) + rounding;
      double stirrupMaxPosRounded = this.m_stirrupHelper.GetStirrupXPosition(XEP_StirrupPositionsHelper.XEP_eExtremeType.eMax, this.m_stirrupsPositions) - rounding;
      double stirrupDiameter = this.GetStirrupDiameter();

      // Mandrel of the first stirrup item only. When it is zero, the stirrup-adjacent layers use
      // the plain diameter offset instead of the rounding.
      double stirrupMandrelDiameter = this.m_recKey.ShearDataEmd.Stirrups.Items.First().Value.Mandrel;

      foreach (XEP_BarsLayerRect layer in layersDict.Values)
      {
        IOrderedEnumerable<IXEP_BarIO> sortedBars = layer.Bars.OrderBy((IXEP_BarIO b) => b.X);
        IXEP_BarIO firstBar = sortedBars.First();
        // Expected first-bar X for a straight stirrup leg: the stirrup's minimum X plus half the
        // bar and half the stirrup diameter. Example: -0.15 + 0.01 + 0.005 = -0.135 m.
        double stirrupMinPosBarNoRounding = this.CalcStartXNoRounding(this.m_stirrupHelper.GetStirrupXPosition(XEP_StirrupPositionsHelper.XEP_eExtremeType.eMin, this.m_stirrupsPositions), layer.CommonDiameter, stirrupDiameter);
        // A stirrup-adjacent layer (distance 0) with a nonzero mandrel is expected to start at the
        // rounded position instead. Every other layer uses the straight-leg offset.
        double firstBarX = layer.Distance == 0 && stirrupMandrelDiameter != 0 ? stirrupMinPosRounded : stirrupMinPosBarNoRounding;

        // One layer whose first or last bar misses its expected X by more than 1e-5 m makes the
        // whole layout unrecognized.
        if (!XEP_MathUtils.CompareDouble(firstBar.X, firstBarX, XEP_LayersRecognizerRect.c_firslastBarPositionPrecisionX))
        {
          return false;
        }

        IXEP_BarIO lastBar = sortedBars.Last();
        // Mirror of the start position: the stirrup's maximum X minus half the bar and half the
        // stirrup diameter.
        double stirrupMaxPosBarNoRounding = this.CalcEndXNoRounding(this.m_stirrupHelper.GetStirrupXPosition(XEP_StirrupPositionsHelper.XEP_eExtremeType.eMax, this.m_stirrupsPositions), layer.CommonDiameter, stirrupDiameter);
        double lastBarX = layer.Distance == 0 && stirrupMandrelDiameter != 0 ? stirrupMaxPosRounded : stirrupMaxPosBarNoRounding;
        if (!XEP_MathUtils.CompareDouble(lastBar.X, lastBarX, XEP_LayersRecognizerRect.c_firslastBarPositionPrecisionX))
        {
          return false;
        }
      }

      return true;
    }

    private double CalcStartXNoRounding(double stirrupCenterX, double barDiameter, double stirrupDiameter)
    {
      // Moves right from the stirrup centre line to the centre of a bar touching the stirrup's
      // inner face.
      return stirrupCenterX + (barDiameter / 2) + (stirrupDiameter / 2);
    }

    private double CalcEndXNoRounding(double stirrupCenterX, double barDiameter, double stirrupDiameter)
    {
      // Moves left from the stirrup centre line to the centre of a bar touching the stirrup's
      // inner face.
      return stirrupCenterX - (barDiameter / 2) - (stirrupDiameter / 2);
    }

    private void CalculateLayerProperties(Dictionary<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> layersDict)
    {
      bool areAnyStirrups = this.AreAnyStirrups();
      foreach (XEP_BarsLayerKeyRect key in layersDict.Keys)
      {
        XEP_BarsLayerRect layer = layersDict[key];
        // Taking the first bar's diameter is sound only because CheckLayersDiameter has already
        // required equal diameters in each layer.
        layer.CommonDiameter = layer.Bars.First().D;
        layer.Position = this.CalculateLayersPosition(layer);
        // Distance 0 marks a layer touching a stirrup, while -1 marks one still to be measured
        // from the adjacent layer of its position.
        layer.Distance = areAnyStirrups ? this.FindLayersAdjacentToStirrup(layer) : -1d;
      }

      if (!areAnyStirrups)
      {
        // Without stirrups, the outermost layer of each position becomes the reference layer: the
        // highest top layer and the lowest bottom layer.
        this.SetDistanceZeroLayers(layersDict);
      }

      // Runs in both cases, because it needs a zero-distance top layer and a zero-distance bottom
      // layer as its references.
      this.CalculateDistancesForNonAdjacentLayers(layersDict);
    }

    private void SetDistanceZeroLayers(Dictionary<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> layersDict)
    {
      // A layer with the largest Y among top layers gets distance 0. With no top layers,
      // FirstOrDefault yields a default pair whose Value is null, so nothing is set.
      IEnumerable<KeyValuePair<XEP_BarsLayerKeyRect, XEP_BarsLayerRect>> topLayers = layersDict.Where((KeyValuePair<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> item) => item.Value.Position == XEP_eLayerPosition.eTop);
      XEP_BarsLayerRect highestTopLayer = topLayers.OrderByDescending((KeyValuePair<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> l) => l.Key.Y).FirstOrDefault().Value;
      if (highestTopLayer != null)
      {
        highestTopLayer.Distance = 0d;
      }

      IEnumerable<KeyValuePair<XEP_BarsLayerKeyRect, XEP_BarsLayerRect>> botLayers = layersDict.Where((KeyValuePair<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> item) => item.Value.Position == XEP_eLayerPosition.eBottom);
      // Ordering ascending by Y picks the bottom layer with the smallest Y, which is the lowest
      // one.
      XEP_BarsLayerRect highestBotLayer = botLayers.OrderBy((KeyValuePair<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> l) => l.Key.Y).FirstOrDefault().Value;
      if (highestBotLayer != null)
      {
        highestBotLayer.Distance = 0d;
      }
    }

    private void CalculateDistancesForNonAdjacentLayers(Dictionary<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> layersDict)
    {
      // The first matching layer of each position serves as its reference. Anything not top is
      // measured against the bottom reference.
      XEP_BarsLayerRect topAdjacentLayer = layersDict.Values.FirstOrDefault((XEP_BarsLayerRect l) => l.Distance == 0d && l.Position == XEP_eLayerPosition.eTop);
      XEP_BarsLayerRect botAdjacentLayer = layersDict.Values.FirstOrDefault((XEP_BarsLayerRect l) => l.Distance == 0d && l.Position == XEP_eLayerPosition.eBottom);

      // When either reference is missing, every unresolved layer keeps distance -1.
      if (topAdjacentLayer == null || botAdjacentLayer == null)
      {
        return;
      }

      foreach (XEP_BarsLayerKeyRect key in layersDict.Keys)
      {
        XEP_BarsLayerRect layer = layersDict[key];
        if (layer.Distance == -1d)
        {
          if (layer.Position == XEP_eLayerPosition.eTop)
          {
            // The distance is the absolute Y gap between layer centres. Example: a top reference
            // at Y 0.215 and a layer at 0.165 give 0.05 m.
            layer.Distance = Math.Abs(topAdjacentLayer.Key.Y - layer.Key.Y);
          }
          else
          {
            layer.Distance = Math.Abs(botAdjacentLayer.Key.Y - layer.Key.Y);
          }
        }
      }
    }

    private double FindLayersAdjacentToStirrup(XEP_BarsLayerRect l)
    {
      double stirrupDiameter = this.GetStirrupDiameter();
      // Sign of Y pushes the offset outward, upward for top layers and downward for bottom layers.
      // At Y exactly 0 the sign is 0 and no offset is added.
      int distanceOffsetSign = Math.Sign(l.Key.Y);
      double distanceOffsetLength = (l.CommonDiameter / 2) + (stirrupDiameter / 2);

      // Outer edge of the layer's bars, extended to the stirrup centre line. Example: Y 0.2 with
      // bar D 0.02 and stirrup D 0.01 gives 0.2 + 0.015 = 0.215.
      double layerToStirrupDist = l.Key.Y + (distanceOffsetSign * distanceOffsetLength);
      double stirrupMaxYPos = this.m_stirrupHelper.GetStirrupYPosition(XEP_StirrupPositionsHelper.XEP_eExtremeType.eMax, this.m_stirrupsPositions);
      // The layer counts as adjacent when this line matches either the top or the bottom stirrup
      // extreme within 1e-4 m.
      if (XEP_MathUtils.CompareDouble(layerToStirrupDist, stirrupMaxYPos, XEP_LayersRecognizerRect.c_stirrupPositionPrecisionY))
      {
        return 0;
      }

      double stirrupMinYPos = this.m_stirrupHelper.GetStirrupYPosition(XEP_StirrupPositionsHelper.XEP_eExtremeType.eMin, this.m_stirrupsPositions);
      if (XEP_MathUtils.CompareDouble(layerToStirrupDist, stirrupMinYPos, XEP_LayersRecognizerRect.c_stirrupPositionPrecisionY))
      {
        return 0;
      }

      return -1d;
    }

    private bool CheckAfterSortedToLayers(Dictionary<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> layersDict)
    {
      // The order of these checks matters: CheckBarsHaveSameDistances reads the second bar of each
      // layer, which CheckBarsCount guarantees exists.
      if (!this.CheckBarsCount(layersDict))
      {
        return false;
      }

      if (!this.CheckLayersDiameter(layersDict))
      {
        return false;
      }

      if (!this.CheckBarsHaveSameDistances(layersDict))
      {
        return false;
      }

      if (!this.CheckLayersDetailing(layersDict))
      {
        return false;
      }

      if (!this.CheckLayersMaterial(layersDict))
      {
        return false;
      }

      return true;
    }

    private bool CheckBarsCount(Dictionary<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> layersDict)
    {
      // Each layer must hold more than one bar, since layers are created from a bar and so are
      // never empty.
      return layersDict.Values.All((XEP_BarsLayerRect layer) => layer.Bars.Count != 1);
    }

    private bool CheckLayersDiameter(Dictionary<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> layersDict)
    {
      foreach (XEP_BarsLayerRect layer in layersDict.Values)
      {
        double firstBarD = layer.Bars.First().D;
        if (layer.Bars.Any((IXEP_BarIO bar) => bar.D != firstBarD))
        {
          return false;
        }
      }

      return true;
    }

    private bool CheckLayersDetailing(Dictionary<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> layersDict)
    {
      foreach (XEP_BarsLayerRect layer in layersDict.Values)
      {
        // IsDetailing is an int; CreateLayerDataFromLayer treats the value 1 as detailing.
        int firstIsDetailing = layer.Bars.First().IsDetailing;
        if (layer.Bars.Any((IXEP_BarIO bar) => bar.IsDetailing != firstIsDetailing))
        {
          return false;
        }
      }

      return true;
    }

    private bool CheckLayersMaterial(Dictionary<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> layersDict)
    {
      foreach (XEP_BarsLayerRect layer in layersDict.Values)
      {
        string firstMaterial = layer.RefMaterial;
        if (layer.Bars.Any((IXEP_BarIO bar) => bar.RefMaterial != firstMaterial))
        {
          return false;
        }
      }

      return true;
    }

    private bool AreAnyStirrups()
    {
      // A null stirrup collection and an empty one both count as no stirrups.
      if (this.m_recKey.ShearDataEmd.Stirrups == null || this.m_recKey.ShearDataEmd.Stirrups.Items.Count == 0)
      {
        return false;
      }

      return true;
    }

    private bool CheckBarsHaveSameDistances(Dictionary<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> layersDict)
    {
      foreach (XEP_BarsLayerRect layer in layersDict.Values)
      {
        List<IXEP_BarIO> sortedBars = layer.Bars.OrderBy((IXEP_BarIO b) => b.X).ToList();
        // The gap between the two leftmost bars is the reference; every neighbouring gap must
        // match it within 1e-5 m, so uneven spacing fails.
        double barsDistance = this.CalcBarsXDistance(sortedBars[0], sortedBars[1]);
        for (int b = 0; b < sortedBars.Count() - 1; b++)
        {
          IXEP_BarIO bar1 = sortedBars[b];
          IXEP_BarIO bar2 = sortedBars[b + 1];
          double distance = this.CalcBarsXDistance(bar1, bar2);
          if (!XEP_MathUtils.CompareDouble(distance, barsDistance, XEP_LayersRecognizerRect.c_barDistancePrecisionX))
          {
            return false;
          }
        }
      }

      return true;
    }

    private double CalcBarsXDistance(IXEP_BarIO bar1, IXEP_BarIO bar2)
    {
      return Math.Abs(bar1.X - bar2.X);
    }

    private IXEP_LayersData CreateLayersData(Dictionary<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> layersDict)
    {
      IXEP_LayersData layersData = new XEP_LayersData(null);
      int ldID = 0;

      foreach (XEP_BarsLayerRect layer in layersDict.Values)
      {
        IXEP_LayerData layerData = this.CreateLayerDataFromLayer(layer, ldID++);
        layersData.Items.Add(ldID, layerData);
      }

      return layersData;
    }

    private IXEP_LayerData CreateLayerDataFromLayer(XEP_BarsLayerRect layer, int ldID)
    {
      IXEP_LayerData ld = new XEP_LayerData();
      ld.ID = ldID;
      ld.BarDiameter = layer.CommonDiameter;
      ld.LayerDistance = layer.Distance;
      ld.Position = layer.Position;
      // Safe to read from the first bar alone, because CheckLayersDetailing has made detailing
      // uniform across the layer.
      ld.Detailing = layer.Bars.First().IsDetailing == 1;

      if (ld.Position == XEP_eLayerPosition.eSide)
      {
        this.CalcNumBarsForSideLayer(layer, ld);
      }
      else
      {
        ld.NumberOfBars = layer.Bars.Count();
      }

      ld.Material = layer.RefMaterial;
      return ld;
    }

    private void CalcNumBarsForSideLayer(XEP_BarsLayerRect layer, IXEP_LayerData ld)
    {
      if (layer.HasCentralBars)
      {
        // With central bars, the count is (n - 2) / 2 + 2 using integer division. For example, 6
        // bars give 4.
        ld.NumberOfBars = ((layer.Bars.Count() - 2) / 2) + 2;
      }
      else
      {
        // Without central bars, half the bars are counted. For example, 6 bars give 3.
        ld.NumberOfBars = layer.Bars.Count() / 2;
      }
    }

    private bool CheckAfterFinishedLayersData(List<IXEP_LayerData> layers)
    {
      // Beams skip the adjacent-layer check, so they may lack a top or bottom layer with distance
      // 0.
      if (this.m_memberType != XEP_eMemberType.eBeam)
      {
        if (!this.CheckTopBottomAdjacentExists(layers))
        {
          return false;
        }
      }

      if (!this.CheckOneBar(layers))
      {
        return false;
      }

      return true;
    }

    private bool CheckTopBottomAdjacentExists(List<IXEP_LayerData> layers)
    {
      // Exactly one adjacent layer is required for each position; zero or two both fail.
      if (layers.Count(l => l.Position == XEP_eLayerPosition.eTop && l.LayerDistance == 0) != 1)
      {
        return false;
      }

      if (layers.Count(l => l.Position == XEP_eLayerPosition.eBottom && l.LayerDistance == 0) != 1)
      {
        return false;
      }

      return true;
    }

    private bool CheckOneBar(List<IXEP_LayerData> layers)
    {
      // Only side layers may end up with a single bar. Any top or bottom layer counting one bar
      // fails.
      return layers.All(l => l.NumberOfBars != 1 || l.Position == XEP_eLayerPosition.eSide);
    }

    private XEP_eLayerPosition CalculateLayersPosition(XEP_BarsLayerRect layer)
    {
      Point cs_origin = new Point(0, 0);
      // Compares against an origin at (0, 0), so a layer at Y exactly 0 is classed as bottom.
      return cs_origin.Y < layer.Key.Y ? XEP_eLayerPosition.eTop : XEP_eLayerPosition.eBottom;
    }

    private void RecognizeSideLayer(Dictionary<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> layersDict)
    {
      this.m_sideLayersRecognizer.RecognizeSideLayer(layersDict, this.m_mandrel, this.m_stirrupD, this.m_bAreStirrups);
    }

    private double GetStirrupDiameter()
    {
      // Reads the first stirrup item. Both callers run only when AreAnyStirrups is true, so Items
      // is never empty here.
      double strD = this.m_recKey.ShearDataEmd.Stirrups.Items.First().Value.StirrupsDiameter;
      return strD;
    }

    private IXEP_StirrupPositions PrepareStirrupsPositions(IXEP_EmdDirectory emdDir)
    {
      IXEP_StirrupPositions stirrupsPositions = this.m_stirrupsPositionsRes.Resolve();
      // Fills the freshly resolved positions from the directory. The X and Y extremes used by the
      // checks come from this object.
      XEP_RecognizeHelper.FillStirrupsPositions(emdDir, stirrupsPositions);
      return stirrupsPositions;
    }

    private double CalcRounding()
    {
      double mandrel = this.m_recKey.ShearDataEmd.Stirrups.Items.First().Value.Mandrel;
      double strD = this.GetStirrupDiameter();
      // The rounding comes from the first stirrup item's mandrel and diameter and shifts the
      // stirrup extremes inward in CheckFirstLastBarsPositions.
      double rounding = this.m_roundingCalc.CalcRounding2StirrupCentre(mandrel, strD);
      return rounding;
    }

  }
}
