/*
 * Groups the red, orange and green end-cap lamps with an error code. The constructor builds each
 * lamp from its own color's defaults and starts the code at NORMAL. IsEqual checks each lamp's
 * encoded text against the stored string for that color.
 */
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    //-----------------------------
    // 엔드캡 램프(신호기) 정보 class
    //-----------------------------
    public class CEndCapLampInfo
    {
        //엔드캡 램프(빨간색)
        private CEndCapLamp DclEndCapLampRed;

        //엔드캡 램프(주황색)
        private CEndCapLamp DclEndCapLampOrange;

        //엔드캡 램프(녹색)
        private CEndCapLamp DclEndCapLampGreen;

        //오류코드
        private EErrorCode DeErrorCode;

        //---------------------------------------
        // 함수
        // 설명 : 생성자
        //---------------------------------------
        public CEndCapLampInfo()
        {
            // Each lamp is built with its own color, so each starts from that color's defaults.
            DclEndCapLampRed = new CEndCapLamp(EEndCapLampColorSetting.RED);

            DclEndCapLampOrange = new CEndCapLamp(EEndCapLampColorSetting.ORANGE);

            DclEndCapLampGreen = new CEndCapLamp(EEndCapLampColorSetting.GREEN);

            DeErrorCode = EErrorCode.NORMAL;
        }

        //---------------------------------------
        // Setter & Getter
        //---------------------------------------
        public CEndCapLamp GetEndCapLampRed()
        {
            return DclEndCapLampRed;
        }

        public void SetEndCapLampRed(CEndCapLamp DclInEndCapLampRed)
        {
            // Replaces the whole lamp. IsEqual compares this slot against the red string whatever
            // color the new lamp was built with, and it calls into the lamp, so the lamp must not
            // be null.
            DclEndCapLampRed = DclInEndCapLampRed;
        }

        public CEndCapLamp GetEndCapLampOrange()
        {
            return DclEndCapLampOrange;
        }

        public void SetEndCapLampOrange(CEndCapLamp DclInEndCapLampOrange)
        {
            DclEndCapLampOrange = DclInEndCapLampOrange;
        }

        public CEndCapLamp GetEndCapLampGreen()
        {
            return DclEndCapLampGreen;
        }

        public void SetEndCapLampGreen(CEndCapLamp DclInEndCapLampGreen)
        {
            DclEndCapLampGreen = DclInEndCapLampGreen;
        }

        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }

        //---------------------------------------
        // 함수
        // 설명 : 비교함수
        //---------------------------------------
        public bool IsEqual()
        {
            // Checks red, then orange, then green; once one differs, the later lamps are neither
            // encoded nor compared. The result is true only when all three match, and the error
            // code plays no part.
            bool blnIsEqual = DclEndCapLampRed.IsEqual(EEndCapLampColorSetting.RED);

            if (blnIsEqual) blnIsEqual = DclEndCapLampOrange.IsEqual(EEndCapLampColorSetting.ORANGE);
            if (blnIsEqual) blnIsEqual = DclEndCapLampGreen.IsEqual(EEndCapLampColorSetting.GREEN);

            return blnIsEqual;
        }
    }
}
