namespace Garvedex.TPHIVextension
{
    /// <summary>
    /// Studije razsikujeta pred vsem pri uvozu podatkov iz tabel in odlocitvi
    /// kater koncni tip materiala je pravi
    /// </summary>
    public enum ResearchPurpose
    {
        /// <summary>
        /// Pri tej studiji (TPHiv) so sledi
        /// - Patient
        /// - Sample
        /// - Aliquot vsebuje subSampleCode, ki ko je 'sample' je Serum, ko je 'serum' je Separacija, ko je 'binda' je Kapljica
        /// </summary>
        TPHiv,
        /// <summary>
        /// Pri tej studiji (Tiara) so sledi
        /// - Patient
        /// - Sample Aliquot - kjer:
        ///     * subSampleCode vsebuje: 'awards_information' (npr. "NRF20212-0496" ))'sample' je Equipment - FreezerVisit (je Sample), ko je 'ffparaffin' je Equipment - FreezerBox
        ///     * subSampleCode == 'gut_aspiration' je Separation (serum, plasma ect) in Aliquot (Equipment: FreezerBox - FreezerSep) 
        /// </summary>
        Tiara
    }
}
