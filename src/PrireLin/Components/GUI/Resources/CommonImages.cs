// The GUI components' common images (resource namespace PrireLin.CommonImages, e.g. the progress
// spinner animation Progress.SpinnerAnimation.16px), registered with a DTM's texts and images.
[assembly: BrinoLin.Infrastructure.Localization.EmbeddedResX("Resources.PrireLin.CommonImages.resources")]
