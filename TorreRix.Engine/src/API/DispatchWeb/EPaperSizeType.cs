/*
 * Paper and envelope sizes for printed documents, numbered by counting up from Default at zero,
 * with two values pinned by hand.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
  public enum EPaperSizeType
  {
    Default,
    PaperLetter,
    PaperLetterSmall,
    PaperTabloid,
    PaperLedger,
    PaperLegal,
    PaperStatement,
    PaperExecutive,
    PaperA3,
    PaperA4,
    PaperA4Small,
    PaperA5,
    PaperB4,
    PaperB5,
    PaperFolio,
    PaperQuarto,
    Paper10x14,
    Paper11x17,
    PaperNote,
    PaperEnvelope9,
    PaperEnvelope10,
    PaperEnvelope11,
    PaperEnvelope12,
    PaperEnvelope14,
    PaperCsheet,
    PaperDsheet,
    PaperEsheet,
    Sticker10x20cm,
    /// <summary>
    /// Counting from Default at zero puts Sticker10x20cm on 27 as well, so the two names share one
    /// stored number.
    /// </summary>
    PaperEnvelopeDL = 27,
    PaperEnvelopeC5,
    PaperEnvelopeC3,
    PaperEnvelopeC4,
    Sticker10x15cm,
    /// <summary>
    /// Sticker10x15cm also counts to 31, so it shares that number with this envelope size.
    /// </summary>
    PaperEnvelopeC6 = 31,
    PaperEnvelopeC65,
    PaperEnvelopeB4,
    PaperEnvelopeB5,
    PaperEnvelopeB6,
    PaperEnvelopeItaly,
    PaperEnvelopeMonarch,
    PaperEnvelopePersonal,
    PaperFanfoldUS,
    PaperFanfoldStdGerman,
    PaperFanfoldLegalGerman,
  }
}
