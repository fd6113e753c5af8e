using System;

namespace vEaUh4NlUIehH2DiuE
{
    // The project's own converter that SaveData keeps as zipLib: turns an exported .msg into a Word document.
    public class OJ8Ss1YAeg8YNtdMZw
    {
        #region Members called by SaveData

        public void dcs6MO8hvV()
        {
            throw new NotImplementedException("issue 7");
        }

        public void R8y6R3iy2B(string msgFile, string exportType, string targetFile)
        {
            throw new NotImplementedException("issue 7");
        }

        #endregion
    }
}
