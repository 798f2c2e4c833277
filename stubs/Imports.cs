// Stand-in for a namespace the scripts import and use nothing of (no registry here serves it).
namespace YoutubeExtractor {
}
