/*
 * Sets the header captions of eight sections on the online form so that each shows a segment
 * number next to that segment's tag. UpdateSegmentTags reads the form's segmentTag array and its
 * resource manager provider, both shared with the rest of the partial class. It fills four
 * diagnostics captions on the system overview and four caption headers for the per-segment
 * configuration sections. Each caption is built by one localized string lookup that receives the
 * segment number and tag as arguments. Calling the method again after segmentTag changes rewrites
 * all eight captions from the current values.
 */
using System.Windows.Forms;
using PrireLin.Components;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Adm.Gui.Online
{
	public partial class OnlineGui : BaseForm
	{
        /// <summary>
        /// Segment N (1 to 4) always reads segmentTag[N - 1], so segmentTag must hold at least four
        /// entries. With fewer entries, the array access throws IndexOutOfRangeException and the
        /// captions after the failing one keep their old text.
        /// </summary>
        private void UpdateSegmentTags()
        {
            // Both the provider and its ResourceManager are checked. If either is null, the method
            // changes nothing and every caption keeps whatever text it already had.
            if (resourceManagerProvider != null && resourceManagerProvider.ResourceManager != null)
            {
                // The manager is read once here and reused for all eight lookups, so every caption
                // comes from the same instance for the whole pass.
                var rm = resourceManagerProvider.ResourceManager;

                #region System Overview Section

                #region Diagnostics section captions

                // The four diagnostics captions share one string table and key. They differ in
                // their identifier, their description, the segment number and the tag element. The
                // default text puts the tag in {1} and the number in {0}, following the order of
                // the trailing arguments. For example, if segmentTag[0] were "A", the default
                // would read "A (Segment 1) Diagnostics".
                sectionSystemOverviewSegment1Diag.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings",
                                                                                    "SectionSystemOverviewSegmentDiag.Caption",
                                                                                    "97f4f39e-b2b6-48a1-b919-70551869359f",
                                                                                    "{1} (Segment {0}) Diagnostics",
                                                                                    "Caption used for Segment 1 Diagnostics section on System Overview Tab",
                                                                                    1,
                                                                                    segmentTag[0]
                    );

                // Same lookup as segment 1 with number 2 and segmentTag[1]. Only the identifier
                // and description change, so a translation of the shared key applies to all four
                // segments.
                sectionSystemOverviewSegment2Diag.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings",
                                                                                    "SectionSystemOverviewSegmentDiag.Caption",
                                                                                    "d67acd9e-ea0e-4d7d-bafb-7c20e8a5c25b",
                                                                                    "{1} (Segment {0}) Diagnostics",
                                                                                    "Caption used for Segment 2 Diagnostics section on System Overview Tab",
                                                                                    2,
                                                                                    segmentTag[1]
                    );

                // Segment 3 uses segmentTag[2]. The segment number passed is always one more than
                // the array index.
                sectionSystemOverviewSegment3Diag.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings",
                                                                                    "SectionSystemOverviewSegmentDiag.Caption",
                                                                                    "fab29fc7-d65a-462a-94dc-a4dc1b9c4af8",
                                                                                    "{1} (Segment {0}) Diagnostics",
                                                                                    "Caption used for Segment 3 Diagnostics section on System Overview Tab",
                                                                                    3,
                                                                                    segmentTag[2]
                    );

                // Segment 4 uses segmentTag[3], the highest index this method reads. It is the
                // step that fails first if the array is shorter than four.
                sectionSystemOverviewSegment4Diag.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings",
                                                                                    "SectionSystemOverviewSegmentDiag.Caption",
                                                                                    "ca366c3e-8ebf-4ace-8122-f2f905e0512b",
                                                                                    "{1} (Segment {0}) Diagnostics",
                                                                                    "Caption used for Segment 4 Diagnostics section on System Overview Tab",
                                                                                    4,
                                                                                    segmentTag[3]
                    );

                #endregion
                #endregion

                #region SystemSegmentConfig Section

                #region Segment Captions

                // The configuration captions use a separate key whose default text has no
                // "Diagnostics" suffix. For example, with segmentTag[0] equal to "A", the default
                // gives "A (Segment 1)". This key can be translated independently of the
                // diagnostics key.
                sectionSystemSegmentConfSegment1.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings",
                                                                                   "SectionSystemSegmentConfigSegment.Caption",
                                                                                   "a0fa653c-dbe0-4d05-8d00-537f824db437",
                                                                                   "{1} (Segment {0})",
                                                                                   "Caption used for Segment section on Segment 1 Configuration Tab on System Level",
                                                                                   1,
                                                                                   segmentTag[0]
                    );

                // Segment 2 configuration caption, built from number 2 and segmentTag[1]. It
                // shares the same tag element as the segment 2 diagnostics caption, so the two
                // headers always show the same tag.
                sectionSystemSegmentConfSegment2.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings",
                                                                                   "SectionSystemSegmentConfigSegment.Caption",
                                                                                   "f93af193-11a2-4361-aa5d-9bfcb36f51bb",
                                                                                   "{1} (Segment {0})",
                                                                                   "Caption used for Segment section on Segment 2 Configuration Tab on System Level",
                                                                                   2,
                                                                                   segmentTag[1]
                    );

                // Segment 3 configuration caption, built from number 3 and segmentTag[2],
                // mirroring the diagnostics caption for segment 3.
                sectionSystemSegmentConfSegment3.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings",
                                                                                   "SectionSystemSegmentConfigSegment.Caption",
                                                                                   "f5e6d714-7495-4bbe-bd0c-c8031bbdeedd",
                                                                                   "{1} (Segment {0})",
                                                                                   "Caption used for Segment section on Segment 3 Configuration Tab on System Level",
                                                                                   3,
                                                                                   segmentTag[2]
                    );

                // Last of the eight assignments. Each assignment stands alone, so their order
                // affects nothing except which captions are already updated if an earlier lookup
                // throws.
                sectionSystemSegmentConfSegment4.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings",
                                                                                   "SectionSystemSegmentConfigSegment.Caption",
                                                                                   "d18342cb-d64b-4855-b98d-2f1ee358fa98",
                                                                                   "{1} (Segment {0})",
                                                                                   "Caption used for Segment section on Segment 4 Configuration Tab on System Level",
                                                                                   4,
                                                                                   segmentTag[3]
                    );

                #endregion

                #endregion
            }
        }
	}
}
