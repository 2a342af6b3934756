using System;

namespace SDManager3.Common.Data
{
    /**
    *@brief 外部機器接続ログの内容クラス
    */
    public class CExtDeviceConnLogDtl 
    {
        #region メンバ変数

        //! 接続順番
        private int DiDataSeq;

        //! 積算電源投入時間[100[H]]
        private string DstrIntgPowerOnTime;

        //! 接続デバイスのアドレス
        private string DstrConnDeviceAddress;
        #endregion

        

        #region コンストラクタ
        /**
        * @brief    コンストラクタ
        * @param[in]    なし
        */
        public CExtDeviceConnLogDtl()
        {
            // メンバ変数初期化
            DiDataSeq = 0;
            DstrIntgPowerOnTime = "";
            DstrConnDeviceAddress = "";
        }
        #endregion


        #region メソッド
        /**
         * @brief    接続順番の取得
         * @param[in]    なし
         * @return   接続順番
         */
        public int GetDataSeq()
        {
            return DiDataSeq;
        }

        /**
         * @brief    接続順番の設定
         * @param[in]    DiInDataSeq = 接続順番
         * @return   なし
         */
        public void SetDataSeq(int DiInDataSeq)
        {
            DiDataSeq = DiInDataSeq;
        }

        /**
        * @brief    積算電源投入時間[100[H]]の取得
        * @param[in]    なし
        * @return   積算電源投入時間[100[H]]
        */
        public string GetInIntgPowerOnTime()
        {
            return DstrIntgPowerOnTime ;
        }

        /**
        * @brief    積算電源投入時間[100[H]]の設定
        * @param[in]    DstrInIntgPowerOnTime = 積算電源投入時間[100[H]]
        * @return   なし
        */
        public void SetInIntgPowerOnTime(string DstrInIntgPowerOnTime)
        {
            DstrIntgPowerOnTime = DstrInIntgPowerOnTime;
        }

        /**
        * @brief    接続デバイスのアドレスの取得
        * @param[in]    なし
        * @return   接続デバイスのアドレス
        */
        public string GetConnDeviceAddress()
        {
            return DstrConnDeviceAddress;
        }

        /**
        * @brief    接続デバイスのアドレスの設定
        * @param[in]    DstrInConnDeviceAddress = 接続デバイスのアドレス
        * @return   なし
        */
        public void SetConnDeviceAddress(string DstrInConnDeviceAddress)
        {
            DstrConnDeviceAddress = DstrInConnDeviceAddress;
        }

		/**
		 * @brief    情報更新
		 * @param[in]    DbyBytes = バイナリデータ
		 * @return   なし
		 */
        public void RefreshData(byte[] DbyBytes)
        {
            byte[] wkbyBytes;
            // The record arrives as ASCII hex text (16 characters for 8 bytes); take its bytes.
            DbyBytes = Convert.FromHexString(System.Text.Encoding.ASCII.GetString(DbyBytes));

            // The record layout is bytes 0-3 for the power-on time, byte 4 for the device address
            // and bytes 5 onward reserved, so at least 5 bytes are needed.
            wkbyBytes = new byte[CiConnDeviceAddressStart - CiIntgPowerOnTimeStart];
            Array.Copy(DbyBytes, CiIntgPowerOnTimeStart, wkbyBytes, 0, wkbyBytes.Length);
            // The four bytes of the time field, low byte first, as eight hex digits.
            DstrIntgPowerOnTime = System.Buffers.Binary.BinaryPrimitives.ReadUInt32LittleEndian(wkbyBytes).ToString("X8");

            wkbyBytes = new byte[CiReservedStart - CiConnDeviceAddressStart];
            Array.Copy(DbyBytes, CiConnDeviceAddressStart, wkbyBytes, 0, wkbyBytes.Length);
            // The address is the single byte at offset 4, written as two hex digits.
            DstrConnDeviceAddress = wkbyBytes[0].ToString("X2");
        }
        #endregion
        #region 定数
        //! 積算電源投入時間[100[H]]の開始位置
        private static int CiIntgPowerOnTimeStart = 0;

        //! 接続デバイスのアドレスの開始位置
        private static int CiConnDeviceAddressStart = 4;

        //! 予備の開始位置
        private static int CiReservedStart = 5;
        #endregion
    }
}
