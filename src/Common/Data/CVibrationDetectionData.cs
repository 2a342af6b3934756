using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
  /// <summary>
  /// 振動検出データ情報データクラス
  /// </summary>
  public class CVibrationDetectionData : CDataAddrress
  {
    /// <summary>起動初期値</summary>
    private static string CstrInitAxisValue = "0";

    /// <summary>振動検出機能設定</summary>
    private EVibrationDetection DbVibrationDetectionData;
    /// <summary>X軸</summary>
    private string XAxis;
    /// <summary>Y軸</summary>
    private string YAxis;
    /// <summary>Z軸</summary>
    private string ZAxis;

    /// <summary>
    /// 初期化処理
    /// </summary>
    public CVibrationDetectionData()
    {
      // 初期化
      XAxis = CstrInitAxisValue;
      // All three axes start as the text "0"; they stay text, so no parsing or range check is done
      // on set.
      YAxis = CstrInitAxisValue;
      ZAxis = CstrInitAxisValue;
    }

    /// <summary>
    /// 振動検出X軸データの取得
    /// </summary>
    /// <returns>X軸</returns>
    public string GetXAxis()
    {
      // Returns whatever text was last set, unvalidated.
      return XAxis;
    }

    /// <summary>
    /// 振動検出X軸データの設定
    /// </summary>
    /// <param name="DiInXaxis">X軸</param>
    public void SetXAxis(string DiInXaxis)
    {
      XAxis = DiInXaxis;
    }

    /// <summary>
    /// 振動検出Y軸データの取得
    /// </summary>
    /// <returns>Y軸</returns>
    public string GetYAxis()
    {
      return YAxis;
    }

    /// <summary>
    /// 振動検出Y軸データの設定
    /// </summary>
    /// <param name="DiInYAxis">Y軸</param>
    public void SetYAxis(string DiInYAxis)
    {
      YAxis = DiInYAxis;
    }

    /// <summary>
    /// 振動検出Z軸データの取得
    /// </summary>
    /// <returns>Z軸</returns>
    public string GetZAxis()
    {
      return ZAxis;
    }

    /// <summary>
    /// 振動検出Z軸データの設定
    /// </summary>
    /// <param name="DiInZAxis">Z軸</param>
    public void SetZAxis(string DiInZAxis)
    {
      ZAxis = DiInZAxis;
    }
  }
}
