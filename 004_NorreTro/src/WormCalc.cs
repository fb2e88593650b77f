/*
 * Solves worm and worm-gear geometry from a partial set of known items and formats the results as
 * a report. Four parallel arrays are indexed by the item numbers in `item`: `r1` holds entered
 * values, `d` the working "Given" column, `r` the "Standard" column and `r2` the "Diff." column.
 * `entrcalc` does a full solve from `r1`. `chg_calc` re-solves after one item changes, and both
 * finish through `thirdcol`, which fills the difference column. `chgd_p_a` and `new_axcp` are
 * shared steps that keep lead angle, axial pitch and the values derived from them consistent.
 * `Export` reads the arrays after a solve.
 */
using NorreTro.Calculations;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

#nullable disable
namespace NorreTro;

public class WormCalc
{
  /// <summary>
  /// Closeness limit used to decide whether two diameters agree, in `thirdcol` and in the throat
  /// and major-diameter branches of `chg_calc`.
  /// </summary>
  private const double tolerance = 5E-06;
  private bool need_info;
  private bool metric;
  private int dep_sys;
  private double base_tuth;
  private ShaperData shaperData = new ShaperData();
  private double true_maj;
  private double tempa;
  private double combo_cp;
  private double fine;
  private double tip_rad;
  /// <summary>
  /// Entered values, indexed by item number 1 to 22; index 0 is not labelled. `r1[22]` doubles as a
  /// ball-size mode: positive is a given size, -1 asks for a computed size and 0 uses a default.
  /// </summary>
  public double[] r1 = new double[23];
  /// <summary>
  /// Standard-column values, built from the working column `d` during a solve.
  /// </summary>
  public double[] r = new double[23];
  /// <summary>
  /// Difference-column values produced by `thirdcol`. `Export` prints an entry only when it is
  /// positive, so -1 marks are not shown.
  /// </summary>
  public double[] r2 = new double[23];
  /// <summary>
  /// Working "Given" column. It is filled from `r1` and completed in place by the solvers.
  /// </summary>
  public double[] d = new double[23];
  public string[] item = new string[23];
  public string[] dep_title = new string[6];
  public bool setToMaxTipRadius;
  /// <summary>
  /// Depth factors indexed like `dep_title`. The entries for AGMA Stub and Custom Standard are
  /// zero.
  /// </summary>
  private double[] depth = new double[10];
  /// <summary>
  /// Holds 13 entries, one for each value of `ShaperTitles`.
  /// </summary>
  public double[] shap_dat = new double[13];

  public int Dep_sys
  {
    get => this.dep_sys;
    set => this.dep_sys = value;
  }

  public bool Metric
  {
    get => this.metric;
    set => this.metric = value;
  }

  public double Combo_CP
  {
    get => this.combo_cp;
    set => this.combo_cp = value;
  }

  public double Tip_rad
  {
    get => this.tip_rad;
    set => this.tip_rad = value;
  }

  public ShaperData ShaperData
  {
    get => this.shaperData;
    set => this.shaperData = value;
  }

  public WormCalc()
  {
    this.InitializeTitleArrays();
    this.InitializeGear();
  }

  public void InitializeTitleArrays()
  {
    this.item[1] = "1 Axial C.P.";
    this.item[2] = "2 Axial D.P.";
    this.item[3] = "3 Axial Mod";
    this.item[4] = "4 Normal C.P.";
    this.item[5] = "5 Normal D.P.";
    this.item[6] = "6 Normal Mod.";
    this.item[7] = "7 Normal P.A.";
    this.item[8] = "8 # of Teeth";
    this.item[9] = "9 Pitch Diam. - Gear";
    this.item[10] = "10 Base Pitch";
    this.item[11] = "11 Throat Diam.-Gear";
    this.item[12] = "12 Whole Depth";
    this.item[13] = "13 Lead";
    this.item[14] = "14 Lead Angle";
    this.item[15] = "15 # of Threads";
    this.item[16] = "16 Pitch Diam.-Worm";
    this.item[17] = "17 Major Diam.-Worm";
    this.item[18] = "18 Center Distance";
    this.item[19] = "19 Ratio";
    this.item[20] = "20 Axial Tooth Thick.";
    this.item[21] = "21 Measure over Balls";
    this.item[22] = "22 Ball Diam.";
    this.dep_title[0] = "Please select";
    this.dep_title[1] = "Hob 2.1571";
    this.dep_title[2] = "Shaper 2.25";
    this.dep_title[3] = "Full Fillet 2.335";
    this.dep_title[4] = "AGMA Stub";
    this.dep_title[5] = "Custom Standard";
    this.depth[1] = 2.1571;
    this.depth[2] = 2.25;
    this.depth[3] = 2.335;
    this.depth[4] = 0.0;
    this.depth[5] = 0.0;
  }

  public void InitializeGear()
  {
    this.dep_sys = 0;
    for (int index = 1; index < 20; ++index)
    {
      this.d[index] = 0.0;
      this.r[index] = 0.0;
      this.r1[index] = 0.0;
      this.r2[index] = 0.0;
    }
  }

  /// <summary>
  /// Full solve: fills every missing item in `d` from whichever inputs are present, in a fixed
  /// order so later items can use earlier ones. Returns false only when no axial pitch value can be
  /// found.
  /// </summary>
  public bool entrcalc()
  {
    int attempts = 0;
    // Copies inputs 0 to 20 into the working column. Items 21 and 22 are handled separately near
    // the end.
    for (int index = 0; index < 21; ++index)
      this.d[index] = this.r1[index];
    if (this.metric)
      this.fine = 0.0508;
    else
      this.fine = 0.002;
    // Keeps one pitch system per unit: a metric module, or an inch diametral pitch, wins over the
    // other pitch inputs. Those other inputs are cleared in both `r1` and `d` so they are derived
    // again below.
    if (this.metric && this.d[3] > 0.0)
    {
      this.r1[1] = 0.0;
      this.d[1] = 0.0;
      this.r1[2] = 0.0;
      this.d[2] = 0.0;
    }
    if (!this.metric && this.d[2] > 0.0)
    {
      this.r1[1] = 0.0;
      this.d[1] = 0.0;
      this.r1[3] = 0.0;
      this.d[3] = 0.0;
    }
    // A thread count takes priority over a given lead, which is then derived from axial pitch
    // times threads.
    if (this.d[15] > 0.0)
      this.d[13] = 0.0;
    while (true)
    {
      // Axial circular pitch is taken from the first source available in this order. Examples:
      // inch DP 4 gives π/4 = 0.7854; metric module 3 gives 3π = 9.4248.
      if (this.d[1] == 0.0)
      {
        if (this.d[2] > 0.0 && this.metric)
          this.d[1] = Math.PI / this.d[2] * 25.4;
        else if (this.d[2] > 0.0)
          this.d[1] = Math.PI / this.d[2];
        else if (this.d[3] > 0.0 && this.metric)
          this.d[1] = this.d[3] * Math.PI;
        else if (this.d[3] > 0.0)
          this.d[1] = this.d[3] / 25.4 * Math.PI;
        else if (this.d[13] > 0.0 && this.d[15] > 0.0)
          this.d[1] = this.d[13] / this.d[15];
        else if (this.d[14] > 0.0 && this.d[4] > 0.0)
          this.d[1] = this.d[4] / GearMath.Cosine(this.d[14]);
        else if (this.d[8] > 0.0 && this.d[11] > 0.0)
          this.d[1] = Math.PI * this.d[11] / (this.d[8] + 2.0);
        else if (this.d[8] > 0.0 && this.d[9] > 0.0)
          this.d[1] = this.d[9] * Math.PI / this.d[8];
        else if (this.d[18] > 0.0 && this.d[16] > 0.0 && this.d[8] > 2.0)
          this.d[1] = (this.d[18] - this.d[16] / 2.0) * 2.0 * Math.PI / this.d[8];
        else if (this.d[17] > 0.0 && this.d[16] > 0.0)
          this.d[1] = Math.PI * (this.d[17] - this.d[16]) / 2.0;
        else if (this.d[5] > 0.0 && this.d[14] > 0.0)
        {
          this.d[4] = this.metric ? Math.PI / this.d[5] * 25.4 : Math.PI / this.d[5];
          this.d[1] = this.d[4] / GearMath.Cosine(this.d[14]);
        }
        else if (this.d[6] > 0.0 && this.d[14] > 0.0)
        {
          this.d[4] = this.metric ? this.d[6] * Math.PI : this.d[6] / 25.4 * Math.PI;
          this.d[1] = this.d[4] / GearMath.Cosine(this.d[14]);
        }
      }
      // Diametral pitch and module follow from axial pitch. Example: inch pitch 0.7854 gives DP 4
      // and module 25.4·0.7854/π = 6.35.
      if (this.d[2] == 0.0)
      {
        if (this.d[1] > 0.0 && this.metric)
          this.d[2] = Math.PI / this.d[1] * 25.4;
        else if (this.d[1] > 0.0)
          this.d[2] = Math.PI / this.d[1];
      }
      if (this.d[3] == 0.0)
      {
        if (this.d[1] > 0.0 && this.metric)
          this.d[3] = this.d[1] / Math.PI;
        else if (this.d[1] > 0.0)
          this.d[3] = 25.4 * this.d[1] / Math.PI;
      }
      // When pitch and tooth count are both known, the gear pitch diameter is cleared so it is
      // recomputed from them instead of kept as entered.
      if (this.d[1] + this.d[2] + this.d[3] > 0.0 && this.d[8] > 0.0)
        this.d[9] = 0.0;
      // With pitch, threads and either lead angle or worm diameter known, the normal pitch values
      // are cleared so they are derived from the axial side later.
      if (this.d[1] + this.d[2] + this.d[3] > 0.0 && this.d[14] + this.d[16] > 0.0 && this.d[15] > 0.0)
      {
        this.d[4] = 0.0;
        this.d[5] = 0.0;
        this.d[6] = 0.0;
      }
      // The loop ends as soon as any pitch value exists. Otherwise it runs up to three passes and
      // then reports failure.
      if (this.d[1] + this.d[2] + this.d[3] != 0.0)
        break;
      int previous = attempts;
      attempts = previous + 1;
      if (previous >= 2)
        return false;
    }
    // Normal circular pitch: cos(lead angle) × axial pitch when both are known, otherwise
    // converted from the normal diametral pitch or normal module.
    if (this.d[4] == 0.0)
    {
      if (this.d[14] > 0.0 && this.d[1] > 0.0)
        this.d[4] = GearMath.Cosine(this.d[14]) * this.d[1];
      else if (this.metric && this.d[5] > 0.0)
        this.d[4] = 79.79645340118074 / this.d[5];
      else if (this.d[5] > 0.0)
        this.d[4] = Math.PI / this.d[5];
      else if (this.metric && this.d[6] > 0.0)
        this.d[4] = Math.PI * this.d[6];
      else if (this.d[6] > 0.0)
        this.d[4] = 0.12368475014133044 * this.d[6];
    }
    // With threads, worm pitch diameter and normal pitch known but neither lead angle nor axial
    // pitch, both are solved together by iteration.
    if (this.d[15] > 0.0 && this.d[14] + this.d[1] == 0.0 && this.d[16] > 0.0 && this.d[4] > 0.0)
    {
      this.chgd_p_a(this.d[16], this.d[4], this.d[15], ref this.d[14], ref this.d[1]);
    }
    if (this.d[5] == 0.0)
    {
      if (this.d[4] > 0.0 && this.metric)
        this.d[5] = 79.79645340118074 / this.d[4];
      else if (this.d[4] > 0.0)
        this.d[5] = Math.PI / this.d[4];
    }
    if (this.d[6] == 0.0 && this.d[5] > 0.0)
      this.d[6] = 25.4 / this.d[5];
    // The pressure angle is derived from base pitch only when base pitch is positive and smaller
    // than normal pitch, which keeps the arccos argument below 1.
    if (this.d[7] == 0.0 && this.d[4] > this.d[10] && this.d[10] > 0.0)
      this.d[7] = GearMath.arccos(this.d[10] / this.d[4]);
    if (this.d[8] == 0.0)
    {
      if (this.d[1] > 0.0 && this.d[9] > 0.0)
        this.d[8] = Math.Round(this.d[9] * Math.PI / this.d[1], 0);
      else if (this.d[15] > 0.0 && this.d[19] > 0.0)
        this.d[8] = Math.Round(this.d[15] * this.d[19], 0);
      else if (this.d[11] > 0.0 && this.d[1] > 0.0)
        this.d[8] = Math.Round(this.d[11] * Math.PI / this.d[1], 0) - 2.0;
      // Tooth counts below 3 are rejected by setting them back to zero.
      if (this.d[8] < 3.0 || this.d[8] != Math.Round(this.d[8], 0))
        this.d[8] = 0.0;
    }
    if (this.d[9] == 0.0)
    {
      if (this.d[1] > 0.0 && this.d[8] > 0.0)
        this.d[9] = this.d[1] * this.d[8] / Math.PI;
      else if (this.d[18] > 0.0 && this.d[16] > 0.0)
        this.d[9] = (this.d[18] - this.d[16] / 2.0) * 2.0;
    }
    if (this.d[4] > 0.0 && this.d[7] > 0.0)
      this.d[10] = this.d[4] * GearMath.Cosine(this.d[7]);
    // The standard column for items 1 to 10 is a snapshot taken at this point, before the
    // worm-side items are solved.
    for (int index = 1; index <= 10; ++index)
      this.r[index] = this.d[index];
    if (this.d[11] == 0.0)
    {
      if (this.d[8] > 0.0 && this.d[2] > 0.0)
        this.d[11] = (this.d[8] + 2.0) * this.d[1] / Math.PI;
      else if (this.d[16] > 0.0 && this.d[18] > 0.0 && this.d[1] > 0.0)
        this.d[11] = (this.d[18] - this.d[16] / 2.0) * 2.0 + 2.0 * this.d[1] / Math.PI;
    }
    if (this.d[12] == 0.0)
      this.d[12] = this.d[1] * 0.6866;
    if (this.d[13] == 0.0)
    {
      if (this.d[1] > 0.0 && this.d[15] > 0.0)
        this.d[13] = this.d[1] * this.d[15];
      else if (this.d[16] > 0.0 && this.d[14] > 0.0)
        this.d[13] = this.d[16] * Math.PI * GearMath.Tangent(this.d[14]);
    }
    if (this.d[14] == 0.0)
    {
      if (this.d[13] > 0.0 && this.d[16] > 0.0)
        this.d[14] = GearMath.arctand(this.d[13] / Math.PI / this.d[16]);
      else if (this.d[2] < this.d[5] && this.d[2] > 0.0)
        this.d[14] = GearMath.arccos(this.d[2] / this.d[5]);
      else if (this.d[18] > 0.0 && this.d[13] > 0.0 && this.d[9] > 0.0)
        this.d[14] = GearMath.arctand(this.d[13] / Math.PI / ((this.d[18] - this.d[9] / 2.0) * 2.0));
    }
    // Thread count is rounded from lead ÷ axial pitch, e.g. 1.5708 / 0.7854 = 2, or from teeth ÷
    // ratio. A known ratio then forces teeth = ratio × threads.
    if (this.d[15] == 0.0)
    {
      if (this.d[1] > 0.0 && this.d[13] > 0.0)
        this.d[15] = Math.Round(this.d[13] / this.d[1], 0);
      else if (this.d[8] > 0.0 && this.d[19] > 0.0)
        this.d[15] = Math.Round(this.d[8] / this.d[19]);
      if (this.d[15] > 0.0 && this.d[13] == 0.0)
        this.d[13] = this.d[1] * this.d[15];
      if (this.d[19] > 0.0 && this.d[15] > 0.0)
        this.d[8] = Math.Round(this.d[19] * this.d[15]);
    }
    if (this.d[16] == 0.0)
    {
      if (this.d[13] > 0.0 && this.d[14] > 0.0)
        this.d[16] = this.d[13] / GearMath.Tangent(this.d[14]) / Math.PI;
      else if (this.d[18] > 0.0 && this.d[9] > 0.0)
        this.d[16] = (this.d[18] - this.d[9] / 2.0) * 2.0;
      else if (this.d[1] > 0.0 && this.d[17] > 0.0)
        this.d[16] = this.d[17] - 2.0 * this.d[1] / Math.PI;
    }
    // Lead angle is always recomputed from lead and worm diameter when both exist, overriding an
    // entered angle. Example: lead 1.5708, diameter 2 gives atan(0.25) ≈ 14.04 degrees.
    if (this.d[16] > 0.0 && this.d[13] > 0.0)
      this.d[14] = GearMath.arctand(this.d[13] / Math.PI / this.d[16]);
    if (this.d[16] > 0.0 && this.d[1] > 0.0)
    {
      // Standard worm major diameter = pitch diameter + 2·pitch/π, e.g. 2 + 2·0.7854/π = 2.5.
      this.r[17] = this.d[16] + 2.0 * this.d[1] / Math.PI;
      if (this.d[17] == 0.0)
        this.d[17] = this.r[17];
    }
    if (this.d[18] == 0.0 && this.d[9] > 0.0 && this.d[16] > 0.0)
      this.d[18] = (this.d[16] + this.d[9]) / 2.0;
    // Standard center distance is always half the sum of worm and gear pitch diameters, even when
    // a center distance was entered.
    this.r[18] = (this.d[16] + this.d[9]) / 2.0;
    if (this.d[19] == 0.0 && this.d[8] > 0.0 && this.d[15] > 0.0)
      this.d[19] = this.d[8] / this.d[15];
    this.thirdcol();
    // Standard entries 11 to 19 that are still zero take the working value.
    for (int index = 11; index <= 19; ++index)
    {
      if (this.r[index] == 0.0)
        this.r[index] = this.d[index];
    }
    if (this.r1[22] > 0.0)
    {
      this.d[22] = this.r1[22];
      this.r[22] = this.d[22];
    }
    // A mode of -1 sizes the ball from the space width and the base diameter, gear PD ×
    // cos(pressure angle). The space width is axial pitch minus tooth thickness, or half the pitch
    // when thickness is not given. A zero result falls through to the default below.
    if (this.r1[22] == -1.0)
    {
      double spaceWidth = this.d[1] / 2.0;
      if (this.d[20] > 0.0)
        spaceWidth = this.d[1] - this.d[20];
      this.r1[22] = ExternalSpurMath.opt_pin(spaceWidth, this.d[9], this.d[9] * GearMath.Cosine(this.d[7]));
      this.d[22] = this.r1[22];
      this.r[22] = this.d[22];
    }
    if (this.r1[22] == 0.0)
    {
      this.d[22] = 1.728 * this.d[1] / Math.PI;
      this.r[22] = this.d[22];
    }
    // When a measurement over balls is entered, tooth thickness is solved from it. Otherwise the
    // thickness (default half the axial pitch) is converted to a measurement over balls.
    if (this.r1[21] > 0.0)
    {
      this.d[20] = ExternalHelicalMath.mow2circ(this.d[4], this.d[7], this.d[8], this.r1[21], this.d[22], this.d[14]);
      this.r[20] = this.d[20];
    }
    else
    {
      if (this.r1[20] == 0.0)
      {
        this.d[20] = this.d[1] / 2.0;
        this.r[20] = this.d[20];
      }
      this.d[21] = ExternalHelicalMath.circ2mow(this.d[4], this.d[7], this.d[8], this.d[20], this.d[22], this.d[14]);
      this.r[21] = this.d[21];
    }
    return true;
  }

  public bool ChangeDepth()
  {
    return true;
  }

  /// <summary>
  /// Re-solves after one item changes. `item_chg` is the item number, and its new value is read
  /// from `r1`. Other items keep their working values except those tied to the changed one.
  /// </summary>
  public void chg_calc(int item_chg)
  {
    if (this.metric)
      this.fine = 0.0508;
    else
      this.fine = 0.002;
    this.d[item_chg] = this.r1[item_chg];
    // A gear pitch diameter or lead change is turned into an axial pitch change: pitch =
    // PD·π/teeth or lead/threads. The rest then runs as item 1.
    if (item_chg == 9)
    {
      this.d[1] = this.d[9] * Math.PI / this.d[8];
      this.r[1] = this.d[9] * Math.PI / this.d[8];
      item_chg = 1;
    }
    if (item_chg == 13)
    {
      this.d[1] = this.d[13] / this.d[15];
      this.r[1] = this.d[1];
      item_chg = 1;
    }
    // For inch units, module = 25.4/DP; for metric, the module comes straight from the pitch.
    // Example: inch pitch 0.7854 gives DP 4 and module 6.35.
    if (item_chg == 1)
    {
      this.d[2] = Math.PI / this.d[1];
      if (this.metric)
        this.d[2] *= 25.4;
      this.d[3] = 25.4 / this.d[2];
      if (this.metric)
        this.d[3] = this.d[1] / Math.PI;
    }
    if (item_chg == 2)
    {
      this.d[1] = Math.PI / this.d[2];
      if (this.metric)
        this.d[1] *= 25.4;
      this.d[3] = 25.4 / this.d[2];
    }
    if (item_chg == 3)
    {
      this.d[1] = Math.PI * this.d[3] / 25.4;
      if (this.metric)
        this.d[1] = Math.PI * this.d[3];
      this.d[2] = 25.4 / this.d[3];
    }
    for (int index = 1; index <= 3; ++index)
      this.r[index] = this.d[index];
    // A pitch change (items 1 to 3) keeps teeth, threads and worm diameter. It rescales lead, gear
    // diameter, throat and whole depth and recomputes lead angle from them.
    if (item_chg < 4)
    {
      this.r[13] = this.d[1] * this.d[15];
      this.d[13] = this.r[13];
      this.r[11] = (this.d[8] + 2.0) * this.d[1] / Math.PI;
      this.r[12] = 0.6866 * this.d[1];
      this.d[9] = this.d[8] * this.d[1] / Math.PI;
      this.r[9] = this.d[9];
      this.d[14] = GearMath.arctand(this.d[13] / Math.PI / this.d[16]);
      this.r[14] = this.d[14];
    }
    // A worm diameter change holds the lead. The angle is found from it, and the lead is
    // recomputed from that angle, which returns the same value. Then the major diameter is
    // updated.
    if (item_chg == 16)
    {
      this.d[14] = GearMath.arctand(this.d[13] / Math.PI / this.d[16]);
      if (item_chg == 16)
        this.d[13] = GearMath.Tangent(this.d[14]) * Math.PI * this.d[16];
      this.d[17] = this.d[16] + 2.0 * this.d[1] / Math.PI;
      this.r[16] = this.d[16];
      this.r[14] = this.d[14];
      this.r[13] = this.d[13];
      this.r[17] = this.d[17];
    }
    // Two-digit membership test: for example 14 becomes "14". The leading space makes every match
    // index positive, so this selects items 1-7, 9, 13, 14 and 16.
    if (" 01 02 03 04 05 06 07 09 13 14 16".IndexOf(item_chg.ToString("0#")) > 0)
    {
      this.r[item_chg] = this.d[item_chg];
      if (item_chg == 14)
      {
        this.d[16] = this.d[13] / GearMath.Tangent(this.d[14]) / Math.PI;
        this.r[16] = this.d[16];
      }
      // The normal pitch values are refreshed from lead angle and axial pitch, except whichever
      // one was edited.
      if (item_chg != 4)
        this.d[4] = GearMath.Cosine(this.d[14]) * this.d[1];
      if (item_chg != 5)
      {
        this.d[5] = Math.PI / this.d[4];
        if (this.metric)
          this.d[5] *= 25.4;
      }
      if (item_chg != 6)
        this.d[6] = 25.4 / this.d[5];
      // Except for lead and lead-angle edits, base pitch is refreshed, with -1 marking a pressure
      // angle of 90 or more. Lead angle and axial pitch are then solved again from worm diameter,
      // normal pitch and threads.
      if (item_chg != 13 && item_chg != 14)
      {
        if (this.d[7] >= 90.0)
          this.d[7] = -1.0;
        else
          this.d[10] = this.d[4] * GearMath.Cosine(this.d[7]);
        this.r[10] = this.d[10];
        this.chgd_p_a(this.d[16], this.d[4], this.d[15], ref this.d[14], ref this.d[1]);
        this.new_axcp();
      }
      // Edits to a normal pitch item re-derive the other two from the edited value, after the
      // refresh above overwrote them.
      switch (item_chg)
      {
        case 4:
          this.d[5] = Math.PI / this.d[4];
          if (this.metric)
            this.d[5] = 25.4 * this.d[5];
          this.d[6] = 25.4 / this.d[5];
          break;
        case 5:
          this.d[4] = Math.PI / this.d[5];
          if (this.metric)
            this.d[4] = 25.4 * this.d[4];
          this.d[6] = 25.4 / this.d[5];
          break;
        case 6:
          this.d[5] = 25.4 / this.d[6];
          this.d[4] = Math.PI / this.d[5];
          if (this.metric)
            this.d[4] *= 25.4;
          break;
      }
      // A normal pitch edit is accepted only when normal pitch exceeds base pitch. Otherwise the
      // edited item is marked -1 and the axial side is left unchanged.
      if (item_chg > 3 && item_chg < 7)
      {
        if (this.d[4] > this.d[10])
        {
          this.chgd_p_a(this.d[16], this.d[4], this.d[15], ref this.d[14], ref this.d[1]);
          this.new_axcp();
          this.r[14] = this.d[14];
        }
        else
          this.d[item_chg] = -1.0;
      }
      this.r[4] = this.d[4];
      this.r[5] = this.d[5];
      this.r[6] = this.d[6];
      this.d[10] = this.d[4] * GearMath.Cosine(this.d[7]);
      this.r[10] = this.d[10];
      this.d[17] = this.d[16] + 2.0 * this.d[1] / Math.PI;
      this.r[17] = this.d[17];
      this.r[18] = (this.d[16] + this.d[9]) / 2.0;
    }
    // A base pitch edit sets pressure angle = arccos(base / normal), only when base is the smaller
    // of the two.
    if (item_chg == 10 && this.d[4] > this.d[10])
    {
      this.d[7] = GearMath.arccos(this.d[10] / this.d[4]);
      this.r[7] = this.d[7];
      this.r[10] = this.d[10];
    }
    // Throat edit: when the throat matches the standard throat within tolerance, whole depth
    // returns to its default. Otherwise depth shifts by the deviation, e.g. throat 3.1 against
    // standard 3.0 adds 0.1. The worm major diameter moves by throat minus gear diameter.
    if (item_chg == 11)
    {
      this.r[11] = (this.d[8] + 2.0) * this.d[1] / Math.PI;
      if (Math.Abs(this.d[11] - this.r[11]) < tolerance)
        this.d[12] = 0.6866 * this.d[1];
      else
        this.d[12] = this.d[11] - this.r[11] + this.d[12];
      this.d[17] = this.d[16] + (this.d[11] - this.d[9]);
    }
    // A thread change uses the rounded count to rederive ratio, lead and lead angle (angle only
    // with a positive worm diameter). Normal pitches, base pitch, throat and center distance
    // follow.
    if (item_chg == 15)
    {
      this.d[19] = this.d[8] / Math.Round(this.d[15], 0);
      this.d[13] = Math.Round(this.d[15], 0) * this.d[1];
      if (this.d[16] > 0.0)
        this.d[14] = GearMath.arctand(this.d[13] / Math.PI / this.d[16]);
      this.d[4] = this.d[1] * GearMath.Cosine(this.d[14]);
      if (this.metric)
        this.d[5] = Math.PI / this.d[4] * 25.4;
      else
        this.d[5] = Math.PI / this.d[4];
      this.d[6] = 25.4 / this.d[5];
      this.d[10] = this.d[4] * GearMath.Cosine(this.d[7]);
      this.d[11] = (this.d[8] + 2.0) * this.d[1] / Math.PI;
      this.d[18] = (this.d[16] + this.d[9]) / 2.0;
      this.r[19] = this.d[19];
      this.r[13] = this.d[13];
      this.r[14] = this.d[14];
      this.r[4] = this.d[4];
      this.r[5] = this.d[5];
      this.r[6] = this.d[6];
      this.r[10] = this.d[10];
      this.r[11] = this.d[11];
      this.r[18] = this.d[18];
      this.r[15] = this.d[15];
    }
    // Ratio and tooth count are tied through the rounded thread count, e.g. 2 threads at ratio 20
    // give 40 teeth. Gear diameter, throat, depth and center distance follow.
    if (item_chg == 19 || item_chg == 8)
    {
      if (item_chg == 19)
        this.d[8] = Math.Round(this.d[15], 0) * this.d[19];
      if (item_chg == 8)
        this.d[19] = this.d[8] / Math.Round(this.d[15], 0);
      this.r[19] = this.d[19];
      this.r[8] = this.d[8];
      this.d[9] = this.d[8] * this.d[1] / Math.PI;
      this.d[11] = (this.d[8] + 2.0) * this.d[1] / Math.PI;
      this.d[12] = 0.6866 * this.d[1];
      this.d[18] = (this.d[9] + this.d[16]) / 2.0;
      this.r[9] = this.d[9];
      this.r[11] = this.d[11];
      this.r[18] = this.d[18];
    }
    // Major-diameter edit: throat changes by major minus worm diameter. Whole depth follows the
    // rule for throat edits, measured against the standard throat already in `r[11]`.
    if (item_chg == 17)
    {
      this.r[17] = this.d[16] + 2.0 * this.d[1] / Math.PI;
      this.d[11] = this.d[9] + (this.d[17] - this.d[16]);
      if (Math.Abs(this.d[11] - this.r[11]) < tolerance)
        this.d[12] = 0.6866 * this.d[1];
      else
        this.d[12] = this.d[11] - this.r[11] + this.d[12];
    }
    this.thirdcol();
  }

  /// <summary>
  /// Propagates a new axial pitch into diametral pitch, module, lead (with the thread count
  /// rounded) and gear pitch diameter, and copies them to the standard column.
  /// </summary>
  private void new_axcp()
  {
    this.d[2] = Math.PI / this.d[1];
    if (this.metric)
      this.d[2] *= 25.4;
    this.d[3] = 25.4 / this.d[2];
    this.d[13] = this.d[1] * Math.Round(this.d[15], 0);
    this.d[9] = this.d[8] * this.d[1] / Math.PI;
    this.r[9] = this.d[9];
    this.r[1] = this.d[1];
    this.r[2] = this.d[2];
    this.r[3] = this.d[3];
    this.r[13] = this.d[13];
  }

  /// <summary>
  /// Fills the difference column with the values that would produce the gear pitch diameter implied
  /// by the working center distance, 2·CD − worm PD, using the same tooth count.
  /// </summary>
  private void thirdcol()
  {
    for (int index = 1; index <= 16; ++index)
      this.r2[index] = 0.0;
    // No differences are shown when the standard gear diameter already matches the implied one
    // within tolerance.
    if (Math.Abs(this.r[9] - (this.d[18] * 2.0 - this.d[16])) < tolerance)
      return;
    this.r2[9] = this.d[18] * 2.0 - this.d[16];
    if (this.r2[9] <= 0.0 || this.d[8] <= 0.0)
      return;
    // Example: CD 5 and worm PD 2 imply gear PD 8. With 40 teeth, axial pitch is 8π/40 = 0.6283
    // and DP is 5.
    double axialPitch = this.r2[9] * Math.PI / this.d[8];
    double diametralPitch = this.d[8] / this.r2[9];
    if (this.metric)
      diametralPitch *= 25.4;
    this.r2[1] = axialPitch;
    this.r2[2] = diametralPitch;
    this.r2[3] = 25.4 / this.r2[2];
    // A lead angle of exactly 90 would make the tangent below unusable, so the whole column is
    // cleared instead.
    if (this.d[14] == 90.0)
    {
      for (int index = 1; index <= 16; ++index)
        this.r2[index] = 0.0;
    }
    else
    {
      double leadLength = this.d[9] * Math.PI / GearMath.Tangent(this.d[14]);
      double leadAngle = GearMath.arctand(this.r2[9] * Math.PI / leadLength);
      this.r2[5] = this.r2[2] / GearMath.Cosine(leadAngle);
      this.r2[4] = Math.PI / this.r2[5];
      if (this.metric)
        this.r2[4] = this.r2[4] * 25.4;
      this.r2[6] = 25.4 / this.r2[5];
      // Pressure angle gets -1 when the new normal pitch is not above base pitch, which keeps
      // arccos in range.
      if (this.r2[4] > this.d[10])
        this.r2[7] = GearMath.arccos(this.d[10] / this.r2[4]);
      else
        this.r2[7] = -1.0;
      this.r2[11] = (this.d[18] - this.d[16] / 2.0) * 2.0 + 2.0 * this.d[1] / Math.PI;
      // Worm diameter is shifted by twice the gap between the standard and working center
      // distances.
      this.r2[16] = this.d[16] - 2.0 * (this.r[18] - this.d[18]);
      this.r2[14] = GearMath.arctand(this.d[13] / (this.r2[16] * Math.PI));
    }
  }

  /// <summary>
  /// Solves lead angle and axial pitch together by fixed-point iteration. Axial pitch = normal
  /// pitch / cos(angle), and the angle is atan(axial pitch × rounded threads / (π × worm PD)). If
  /// any input is zero, both outputs are set to zero.
  /// </summary>
  private void chgd_p_a(
    double worm_pd,
    double norm_cp,
    double thread,
    ref double lead_ang,
    ref double axial_cp)
  {
    double precision = 1E-08;
    double axialPitch = 0.0;
    if (worm_pd * norm_cp * thread == 0.0)
    {
      lead_ang = 0.0;
      axial_cp = 0.0;
      return;
    }
    double angle = worm_pd * Math.PI / norm_cp;
    double previousAngle = 0.0;
    // Iteration stops when two successive angles differ by no more than 1e-8. The returned angle
    // is the one used for the last axial pitch, so the pair stays consistent.
    for (; Math.Abs(angle - previousAngle) > precision; angle = GearMath.arctand(axialPitch * Math.Round(thread, 0) / Math.PI / worm_pd))
    {
      axialPitch = norm_cp / GearMath.Cosine(angle);
      previousAngle = angle;
    }
    lead_ang = previousAngle;
    axial_cp = axialPitch;
  }

  /// <summary>
  /// Switches units by scaling the length items with a factor chosen from the current unit flag,
  /// then flipping the flag. Lead angle, threads, ratio, pressure angle, tooth count, diametral
  /// pitches and modules are not scaled.
  /// </summary>
  public void Convert()
  {
    double factor;
    if (this.metric)
      factor = 0.03937007874015748;
    else
      factor = 25.4;
    for (int index = 9; index <= 22; ++index)
    {
      if (index != 14 && index != 15 && index != 19)
      {
        this.d[index] *= factor;
        this.r[index] *= factor;
        this.r2[index] *= factor;
        this.r1[index] *= factor;
      }
    }
    this.d[1] *= factor;
    this.r1[1] *= factor;
    this.r[1] *= factor;
    this.r2[1] *= factor;
    this.d[4] *= factor;
    this.r1[4] *= factor;
    this.r[4] *= factor;
    this.r2[4] *= factor;
    this.metric = !this.metric;
  }

  public List<KeyValuePair<int, string>> Validate()
  {
    return new List<KeyValuePair<int, string>>();
  }

  /// <summary>
  /// Builds report lines. Selection 1 gives right-aligned fixed-width columns, selection 2 gives
  /// '|'-separated fields, and any other value yields only the shared lines.
  /// </summary>
  public List<string> Export(int exportSelection)
  {
    int columnWidth = 14;
    string spaces = "                   ";
    char ch = '|';
    List<string> stringList = new List<string>();
    string unitLabel = this.metric ? "*Metric*" : "*English*";
    if (exportSelection == 1)
    {
      stringList.Add($"{unitLabel}          External Spur Gears Screen     {this.dep_title[this.dep_sys]}");
      stringList.Add("                             Given          Standard        Diff.Produced Using Std. ");
    }
    if (exportSelection == 2)
    {
      stringList.Add($"{unitLabel}   |       External Spur |Gears Screen    | {this.dep_title[this.dep_sys]}");
      stringList.Add("                    |         Given    |      Standard    |    Diff.Produced Using Std. ");
    }
    for (int index = 1; index < 19; ++index)
    {
      StringBuilder stringBuilder = new StringBuilder();
      stringBuilder.Append(this.item[index]);
      if (exportSelection == 1)
        stringBuilder.Append(spaces.Substring(1, 25 - this.item[index].Length));
      if (exportSelection == 2)
        stringBuilder.Append(ch);
      string givenText = this.d[index].ToString("0.#####");
      if (exportSelection == 1)
      {
        stringBuilder.Append(spaces.Substring(1, columnWidth - givenText.Length));
        stringBuilder.Append(givenText);
      }
      if (exportSelection == 2)
      {
        stringBuilder.Append(givenText);
        stringBuilder.Append(ch);
      }
      string standardText = this.r[index].ToString("0.#####");
      if (exportSelection == 1)
      {
        stringBuilder.Append(spaces.Substring(1, columnWidth - standardText.Length));
        stringBuilder.Append(standardText);
      }
      if (exportSelection == 2)
      {
        stringBuilder.Append(standardText);
        stringBuilder.Append(ch);
      }
      if (this.r2[index] > 0.0)
      {
        string diffText = this.r2[index].ToString("0.#####");
        if (exportSelection == 1)
        {
          stringBuilder.Append(spaces.Substring(1, columnWidth - diffText.Length));
          stringBuilder.Append(diffText);
          // " **" flags a throat in the difference column that is larger than the standard throat.
          if (index == 11 && this.r2[11] > this.r[11])
            stringBuilder.Append(" **");
        }
        if (exportSelection == 2)
        {
          stringBuilder.Append(diffText);
          if (index == 11 && this.r2[11] > this.r[11])
            stringBuilder.Append(" **");
          stringBuilder.Append(ch);
        }
      }
      stringList.Add(stringBuilder.ToString());
    }
    stringList.Add(" ");
    stringList.Add(" ");
    int Span_num = 0;
    double Span_meas = 0.0;
    double Cont_diam = 0.0;
    // Span suggestions use axial pitch, or π/DP (scaled by 25.4 for metric) when axial pitch is
    // zero.
    if (!this.Metric)
      ExternalSpurMath.SpanSuggestions(this.d[1] > 0.0 ? this.d[1] : Math.PI / this.d[2], this.r1[4], this.r1[5], this.d[16], ref Span_num, ref Span_meas, ref Cont_diam);
    else
      ExternalSpurMath.SpanSuggestions(this.d[1] > 0.0 ? this.d[1] : Math.PI / this.d[2] * 25.4, this.r1[4], this.r1[5], this.d[16], ref Span_num, ref Span_meas, ref Cont_diam);
    if (exportSelection == 1)
      stringList.Add($"Span of {Span_num} teeth measures {Span_meas:0.#####} Contact Diam. {Cont_diam:0.#####}");
    if (exportSelection == 2)
      stringList.Add($"Span of |{Span_num} teeth measures |{Span_meas:0.#####}| Contact Diam. |{Cont_diam:0.#####}");
    stringList.Add(" ");
    double apexDiam = ExternalSpurMath.theo_apex(this.d[4], this.d[6], this.d[16]);
    // The normal diametral pitch is passed truncated to an integer, e.g. 4.12 becomes 4.
    double pinContact = ExternalSpurMath.pin_cont(this.d[4], (int) this.d[5], this.d[8], this.d[7], this.d[16], this.d[18]);
    if (exportSelection == 1)
    {
      stringList.Add(" Pin Contact   Apex Diam.  Base Tooth");
      stringList.Add($"{spaces.Substring(1, 12 - pinContact.ToString("0.#####").Length)}{pinContact:0.#####}{spaces.Substring(1, 12 - apexDiam.ToString("0.#####").Length)}{apexDiam:0.#####}{spaces.Substring(1, 12 - this.base_tuth.ToString("0.#####").Length)}{this.base_tuth:0.#####}");
    }
    if (exportSelection == 2)
    {
      stringList.Add(" Pin Contact |  Apex Diam. | Base Tooth");
      stringList.Add($"{pinContact:0.#####}|{apexDiam:0.#####}|{this.base_tuth:0.#####}");
    }
    stringList.Add(" ");
    GearMath.Involute(this.d[4]);
    return stringList;
  }

  /// <summary>
  /// Values line up with the `dep_title` indices and with `dep_sys`.
  /// </summary>
  public enum DepthEnum
  {
    NoSelection,
    Hob,
    Shaper,
    FullFillet,
    AGMAStub,
    CustomStandard,
  }

  /// <summary>
  /// Values equal the item numbers used to index `d`, `r`, `r1`, `r2` and `item`.
  /// </summary>
  public enum ItemsEnum
  {
    ZeroItem,
    AxialCircularPitch,
    AxialDiametralPitch,
    AxialModulePitch,
    NormalCircularPitch,
    NormalDiametralPitch,
    NormalModulePitch,
    NormalPressureAngle,
    NumberOfTeeth,
    PitchDiameterGear,
    BasePitch,
    ThroatDiameterGear,
    WholeDepth,
    Lead,
    LeadAngle,
    NumberOfThreads,
    PitchDiameterWorm,
    MajorDiameterWorm,
    CenterDistance,
    Ratio,
    AxialToothThick,
    MeasureOverBalls,
    BallDiam,
  }

  /// <summary>
  /// Values 0 to 12 match the 13 slots of `shap_dat`.
  /// </summary>
  public enum ShaperTitles
  {
    ZeroItem,
    NumberTeeth,
    Major,
    Minor,
    PinOrSpanMeasure,
    Measure,
    PinOrSpan,
    ShaperTooth,
    ShaperPitchDiam,
    GeneratedDP,
    GeneratedPA,
    MeshedCenterDist,
    TIFDiam,
  }
}
