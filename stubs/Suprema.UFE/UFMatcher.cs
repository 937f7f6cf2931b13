// Stand-in for the outside fingerprint extractor/matcher library, which is not in the repo and
// can't be had here. It compares the ridge-orientation templates that the stand-in UFExtractor
// writes, block by block; it is no minutiae matcher.
using System;

namespace Suprema
{
    public enum UFM_STATUS
    {
        ERR_SUCCESS = 0,
        ERR_INVALID_TEMPLATE = -1,
        ERR_TEMPLATE_TYPE_MISMATCH = -2,
    }

    public class UFMatcher
    {
        // Two ridge angles within this many degrees agree.
        private const int ANGLE_TOLERANCE = 15;

        public int SecurityLevel { get; set; } = 4;
        public bool UseSIF { get; set; }
        public int nTemplateType { get; set; } = 2001;

        public UFM_STATUS Verify(byte[] template1, int size1, byte[] template2, int size2, out bool result)
        {
            result = false;
            if (!IsTemplate(template1, size1) || !IsTemplate(template2, size2))
                return UFM_STATUS.ERR_INVALID_TEMPLATE;
            if (TemplateType(template1) != nTemplateType || TemplateType(template2) != nTemplateType)
                return UFM_STATUS.ERR_TEMPLATE_TYPE_MISMATCH;

            // Blocks with a ridge in either template count; those with agreeing angles in both score.
            int compared = 0, agreeing = 0;
            for (int i = UFExtractor.HEADER_SIZE; i < UFExtractor.TEMPLATE_LENGTH; i++)
            {
                int a = template1[i], b = template2[i];
                if (a == 0 && b == 0)
                    continue;
                compared++;
                int difference = Math.Abs(a - b);
                if (a != 0 && b != 0 && Math.Min(difference, 180 - difference) <= ANGLE_TOLERANCE)
                    agreeing++;
            }
            // Levels 1 to 7 ask for 55% to 85% of the compared blocks to agree.
            double threshold = 0.5 + 0.05 * Math.Max(1, Math.Min(7, SecurityLevel));
            result = compared > 0 && agreeing >= threshold * compared;
            return UFM_STATUS.ERR_SUCCESS;
        }

        public static void GetErrorString(UFM_STATUS status, out string text)
        {
            switch (status)
            {
                case UFM_STATUS.ERR_SUCCESS: text = "Success"; break;
                case UFM_STATUS.ERR_INVALID_TEMPLATE: text = "Invalid template"; break;
                case UFM_STATUS.ERR_TEMPLATE_TYPE_MISMATCH: text = "Template type does not match the matcher's"; break;
                default: text = "Error"; break;
            }
        }

        private static bool IsTemplate(byte[] template, int size)
        {
            return template != null && size == UFExtractor.TEMPLATE_LENGTH && template.Length >= size
                && template[2] == UFExtractor.GRID && template[3] == UFExtractor.GRID;
        }

        private static int TemplateType(byte[] template)
        {
            return template[0] | template[1] << 8;
        }
    }
}
