using System;
using System.Collections.Generic;
using Agilent.WelvoTix.Apps.Fading.Common;
using Agilent.WelvoTix.Apps.Fading.Feature;
using Agilent.WelvoTix.Platform.Common;

namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    public partial class FadingSettings
    {
        public partial class EmulatorSettings
        {
            public class HspaSettings : SubSettings
            {

                internal readonly static ComplexSetting _r2 = new ComplexSetting(1 / Math.Sqrt(2), 0);

                internal readonly static Dictionary<HspaPrecodingMatrix, ComplexSetting[,]> _matrices =
                    new Dictionary<HspaPrecodingMatrix, ComplexSetting[,]>()
                {
                    {   HspaPrecodingMatrix.M1_4_1, new ComplexSetting[,]  // the fading code uses row, column ordering, so the first index is antenna 2, 
                                                                            //                                                 the second index is antenna 1
                        {   
                            { _r2, _r2 },   // the first row is for antenna 2
                            { new ComplexSetting( 1/2.0, 1/2.0),  new ComplexSetting(-1/2.0, -1/2.0) }                                                                
                        }
                    },
                    {   HspaPrecodingMatrix.M1_4_jay1, new ComplexSetting[,]   // the fading code uses row, column ordering, so the first index is antenna 2, 
                                                                               //                                                 the second index is antenna 1
                        {   
                            { _r2, _r2 },   // the first row is for antenna 2
                            { new ComplexSetting( 1/2.0, -1/2.0), new ComplexSetting(-1/2.0, 1/2.0) }
                        }
                    },
                    {   HspaPrecodingMatrix.M4_1_1, new ComplexSetting[,]    // the fading code uses row, column ordering, so the first index is antenna 2, 
                                                                            //                                                 the second index is antenna 1
                        {   
                            { _r2, _r2 },   // the first row is for antenna 2
                            { new ComplexSetting(-1/2.0,  1/2.0), new ComplexSetting(1/2.0, -1/2.0) }
                        }
                    },
                    {   HspaPrecodingMatrix.M4_1_jay1, new ComplexSetting[,]  // the fading code uses row, column ordering, so the first index is antenna 2, 
                                                                              //                                                 the second index is antenna 1
                        {   
                            { _r2, _r2 },   // the first row is for antenna 2
                            { new ComplexSetting(-1/2.0,  -1/2.0), new ComplexSetting(1/2.0, 1/2.0) }
                        }
                    }

                };

            }

        }
    }
}
