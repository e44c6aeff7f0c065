/*
 * Loads A/B test definitions from the XML config set up under "ABTests" and turns each row into an
 * ABTestData with per-platform rollout percentages. The constructor stores the newest instance in
 * a static field, and the static TestsData property reads through it. TestsData reloads from
 * config whenever the cached list is null or empty, so ClearCache makes the next access reread it.
 * A helper must be constructed before TestsData is first used, because the property dereferences
 * that stored instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.DataClasses;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;

namespace NewAssets.Scripts.Data_Helpers {
    public class ABTestsDataHelper : XMLHandler {
        private static ABTestsDataHelper _instance;
        private List<ABTestData> _testsData;

        public ABTestsDataHelper(bool read_xml = true) {
            _initPaths( "ABTests" );
            // Each construction replaces the static instance, so the helper built last is the one
            // TestsData serves.
            _instance = this;
            if ( read_xml ) {
                ReadObjectsListFromConfig();
            }
        }

        public override void ClearCache() {
            _testsData = null;
        }

        public static List < ABTestData > TestsData {
            get {
                // An empty list counts as not loaded, so a config with no usable rows is reread on
                // every access.
                if ( _instance._testsData == null || _instance._testsData.Count == 0 ) {
                    _instance.ReadObjectsListFromConfig();
                }

                return _instance._testsData;
            }
        }

        public override void ReadObjectsListFromConfig() {
            base.ReadObjectsListFromConfig();
            _testsData = ReadFromConfig();
        }

        private List < ABTestData > ReadFromConfig() {
            return ReadFromXml( );
        }

        private List < ABTestData > ReadFromXml() {
            List < ColumnItem > columnItems = new List < ColumnItem > {
                new ColumnItem( "id", typeof ( string ) ),
                new ColumnItem( "name", typeof ( string ) ),
                new ColumnItem( "platforms", typeof ( string ) ),
                new ColumnItem( "country", typeof ( string ) ),
                new ColumnItem( "active", typeof ( string ) ),
                new ColumnItem( "percent", typeof ( string ) ),
                new ColumnItem( "not_mobile", typeof ( string ) ),
                new ColumnItem( "new_bundle", typeof ( string ) )
            };

            // All columns are read as strings and converted to their real types in ParseItem.
            MyDataTable tmpResultTable = _readXml( columnItems,
                string.Empty, string.Empty );

            List < ABTestData > testsData = new List < ABTestData >();

            foreach ( MyDataRow row in tmpResultTable.Rows ) {
                // Rows with an empty first column are skipped, so blank rows never produce an
                // ABTestData.
                if ( string.IsNullOrEmpty( row.ItemArray[ 0 ].ToString() ) ) {
                    continue;
                }

                testsData.Add( ParseItem( row ) );
            }

            return testsData;
        }

        private ABTestData ParseItem( MyDataRow row ) {
            // Each flag is true only when its trimmed cell is exactly "1"; "0", "true" or an empty
            // cell all give false.
            var testData = new ABTestData() {
                Id = MyUtil.SafeParseInt( row[ "id" ] ),
                Name = row[ "name" ],
                Active = ( row[ "active" ].Trim() == "1" ),
                NotMobile = ( row[ "not_mobile" ].Trim() == "1" ),
                NewBundle = ( row[ "new_bundle" ].Trim() == "1" ),
                Countries = row[ "country" ].StringToStringList()
            };

            testData.PlatformsAndPercents = ParsePlatforms( row[ "platforms" ], row[ "percent" ] );

            return testData;
        }

        /// <summary>
        /// Platform tokens and percents pair by position: the nth token uses the nth percent. For
        /// example, "mobile, web" with "50,20" gives Android and IPhonePlayer at 50, then
        /// WebGLPlayer, OSXWebPlayer and WindowsWebPlayer at 20.
        /// </summary>
        public static List < PercentPlatform > ParsePlatforms( string platforms, string percents ) {
            var platformsPercentsList = new List < PercentPlatform >();
            // Spaces are removed so "ios, android" splits into clean tokens. Matching in the
            // switch is case-sensitive.
            string[] platformsSplitted = platforms.Replace( " ", string.Empty ).Split( ',' );
            List < int > percentInts = percents.StringToIntList();
            // If "all" appears anywhere, it overrides the other tokens: every RuntimePlatform
            // value gets the first percent.
            if ( platformsSplitted.Any( a => a == "all" ) ) {
                platformsPercentsList.AddRange(
                    Enum.GetValues( typeof ( RuntimePlatform ) )
                        .OfType < RuntimePlatform >()
                        .ToList()
                        .ConvertAll( a => new PercentPlatform( percentInts[ 0 ], a ) )
                );
                return platformsPercentsList;
            }

            var index = 0;
            foreach ( string platformSplitted in platformsSplitted ) {
                switch ( platformSplitted ) {
                    case "standalone":
                        platformsPercentsList.Add(
                            new PercentPlatform( percentInts[ index ], RuntimePlatform.WindowsPlayer ) );
                        platformsPercentsList.Add( new PercentPlatform( percentInts[ index ],
                            RuntimePlatform.LinuxPlayer ) );
                        platformsPercentsList.Add( new PercentPlatform( percentInts[ index ],
                            RuntimePlatform.OSXPlayer ) );
                        break;
                    // Duplicates are kept, so "mobile,ios" adds IPhonePlayer twice, once with each
                    // of the two percents.
                    case "mobile":
                        platformsPercentsList.Add(
                            new PercentPlatform( percentInts[ index ], RuntimePlatform.Android ) );
                        platformsPercentsList.Add( new PercentPlatform( percentInts[ index ],
                            RuntimePlatform.IPhonePlayer ) );

                        break;
                    case "web":
                        platformsPercentsList.Add( new PercentPlatform( percentInts[ index ],
                            RuntimePlatform.WebGLPlayer ) );
                        platformsPercentsList.Add(
                            new PercentPlatform( percentInts[ index ], RuntimePlatform.OSXWebPlayer ) );
                        platformsPercentsList.Add(
                            new PercentPlatform( percentInts[ index ], RuntimePlatform.WindowsWebPlayer ) );
                        break;
                    case "ios":
                        platformsPercentsList.Add( new PercentPlatform( percentInts[ index ],
                           RuntimePlatform.IPhonePlayer ) );
                        break;
                    case "android":
                        platformsPercentsList.Add(
                            new PercentPlatform( percentInts[ index ], RuntimePlatform.Android ) );
                        break;
                    case "test":
                        platformsPercentsList.Add(
                            new PercentPlatform( percentInts[ index ], RuntimePlatform.WindowsEditor ) );
                        break;
                }

                // The index also advances for unrecognised tokens, which add nothing. This keeps
                // later tokens aligned with their percents.
                index++;
            }

            return platformsPercentsList;
        }
    }
}
