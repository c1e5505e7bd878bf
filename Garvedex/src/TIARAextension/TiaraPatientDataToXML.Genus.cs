/*
 * Turns a free-text pathogen name into a genus code by matching the name's first word against a
 * fixed table of genus descriptions, as one part of the partial TiaraPatientDataToXML class.
 * Get_PTG_GENUS fills a local list of GenusStruct pairs on every call. It cuts the input at its
 * first space when that space is not the first character, then compares the cut text with each
 * description without regard to case. The first matching entry supplies the returned code, while
 * no match, a null input or an empty input all give string.Empty. No state is kept between calls,
 * so calls may come in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace Garvedex.TIARAextension
{
    /// <summary>
    /// Convierte los datos de la muestra en XML para poder enviarlo por la API 
    /// </summary>
    public partial class TiaraPatientDataToXML : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns the PTG_Code of the genus whose description equals the first word of
        /// pathogenname, compared in lower case. For example "Klebsiella pneumoniae" is cut to
        /// "Klebsiella", which matches the KLEBSIELLA entry, so "KLEBSIELLA" is returned. A name
        /// with no space, such as "Candida", is compared whole and gives "CANDIDA". Callers must be
        /// ready for string.Empty, which is the result of every case that finds no entry.
        /// </summary>
        private string Get_PTG_GENUS(string pathogenname)
        {
            // Starts empty so that any path that skips the loops or finds no match, including null
            // input, returns string.Empty rather than null.
            string PTG_Code = string.Empty;

            // The table is a local list rebuilt on each call and discarded at return, so nothing
            // outside this method can add to it or change it; editing the entries below is the
            // only way to change which names are recognised.
            List<GenusStruct> ges = new List<GenusStruct>();


            // Each entry pairs a code with the description used for matching; only PTG_Description
            // is compared and only PTG_Code is returned. In the entries shown the code is the
            // description in capitals. The lookup scans the list in order, so entry order only
            // matters when two descriptions are equal, where the earlier one wins because of the
            // break.
            ges.Add(new GenusStruct() { PTG_Code = "ABIOTROPHIA", PTG_Description = "Abiotrophia" });
            ges.Add(new GenusStruct() { PTG_Code = "ABSIDIA", PTG_Description = "Absidia" });
            ges.Add(new GenusStruct() { PTG_Code = "ACHROMOBACTER", PTG_Description = "Achromobacter" });
            ges.Add(new GenusStruct() { PTG_Code = "ACINETOBACTER", PTG_Description = "Acinetobacter" });
            ges.Add(new GenusStruct() { PTG_Code = "ACREMONIUM", PTG_Description = "Acremonium" });
            ges.Add(new GenusStruct() { PTG_Code = "ACTINOBACILLUS", PTG_Description = "Actinobacillus" });
            ges.Add(new GenusStruct() { PTG_Code = "ACTINOMYCES", PTG_Description = "Actinomyces" });
            ges.Add(new GenusStruct() { PTG_Code = "AEROCOCCUS", PTG_Description = "Aerococcus" });
            ges.Add(new GenusStruct() { PTG_Code = "AEROMONAS", PTG_Description = "Aeromonas" });
            ges.Add(new GenusStruct() { PTG_Code = "AGROBACTERIUM", PTG_Description = "Agrobacterium" });
            ges.Add(new GenusStruct() { PTG_Code = "ALCALIGENES", PTG_Description = "Alcaligenes" });
            ges.Add(new GenusStruct() { PTG_Code = "ALISTIPES", PTG_Description = "Alistipes" });
            ges.Add(new GenusStruct() { PTG_Code = "ALLOIOCOCCUS", PTG_Description = "Alloiococcus" });
            ges.Add(new GenusStruct() { PTG_Code = "ALTERNARIA", PTG_Description = "Alternaria" });
            ges.Add(new GenusStruct() { PTG_Code = "ANAEROCOCCUS", PTG_Description = "Anaerococcus" });
            ges.Add(new GenusStruct() { PTG_Code = "ARCANOBACTERIUM", PTG_Description = "Arcanobacterium" });
            ges.Add(new GenusStruct() { PTG_Code = "ARCOBACTER", PTG_Description = "Arcobacter" });
            ges.Add(new GenusStruct() { PTG_Code = "ARTHROBACTERIUM", PTG_Description = "Arthrobacterium" });
            ges.Add(new GenusStruct() { PTG_Code = "ASPERGILLUS", PTG_Description = "Aspergillus" });
            ges.Add(new GenusStruct() { PTG_Code = "ATOPOBIUM", PTG_Description = "Atopobium" });
            ges.Add(new GenusStruct() { PTG_Code = "AUREOBASIDIUM", PTG_Description = "Aureobasidium" });
            ges.Add(new GenusStruct() { PTG_Code = "BACILLUS", PTG_Description = "Bacillus" });
            ges.Add(new GenusStruct() { PTG_Code = "BACTEROIDES", PTG_Description = "Bacteroides" });
            ges.Add(new GenusStruct() { PTG_Code = "BEAUVERIA", PTG_Description = "Beauveria" });
            ges.Add(new GenusStruct() { PTG_Code = "BERGEYELLA", PTG_Description = "Bergeyella" });
            ges.Add(new GenusStruct() { PTG_Code = "BIFIDOBACTERIUM", PTG_Description = "Bifidobacterium" });
            ges.Add(new GenusStruct() { PTG_Code = "BORDETELLA", PTG_Description = "Bordetella" });
            ges.Add(new GenusStruct() { PTG_Code = "BREVIBACILLUS", PTG_Description = "Brevibacillus" });
            ges.Add(new GenusStruct() { PTG_Code = "BREVIBACTERIUM", PTG_Description = "Brevibacterium" });
            ges.Add(new GenusStruct() { PTG_Code = "BREVUNDIMONAS", PTG_Description = "Brevundimonas" });
            ges.Add(new GenusStruct() { PTG_Code = "BRUCELLA", PTG_Description = "Brucella" });
            ges.Add(new GenusStruct() { PTG_Code = "BURKHOLDERIA", PTG_Description = "Burkholderia" });
            ges.Add(new GenusStruct() { PTG_Code = "CAMPYLOBACTER", PTG_Description = "Campylobacter" });
            ges.Add(new GenusStruct() { PTG_Code = "CANDIDA", PTG_Description = "Candida" });
            ges.Add(new GenusStruct() { PTG_Code = "CAPNOCYTOPHAGA", PTG_Description = "Capnocytophaga" });
            ges.Add(new GenusStruct() { PTG_Code = "CEDECEA", PTG_Description = "Cedecea" });
            ges.Add(new GenusStruct() { PTG_Code = "CHLAMYDIA", PTG_Description = "Chlamydia" });
            ges.Add(new GenusStruct() { PTG_Code = "CHRYSEOBACTERIUM", PTG_Description = "Chryseobacterium" });
            ges.Add(new GenusStruct() { PTG_Code = "CHRYSEOMONAS", PTG_Description = "Chryseomonas" });
            ges.Add(new GenusStruct() { PTG_Code = "CITROBACTER", PTG_Description = "Citrobacter" });
            ges.Add(new GenusStruct() { PTG_Code = "CLADOSPORIUM", PTG_Description = "Cladosporium" });
            ges.Add(new GenusStruct() { PTG_Code = "CLOSTRIDIUM", PTG_Description = "Clostridium" });
            // The hyphen is part of the description, so "Coagulase-negative staphylococci" is cut
            // at its first space to "Coagulase-negative" and matches this entry, while "Coagulase
            // negative staphylococci" is cut to "Coagulase" and matches nothing.
            ges.Add(new GenusStruct() { PTG_Code = "COAGULASE-NEGATIVE", PTG_Description = "Coagulase-negative" });
            ges.Add(new GenusStruct() { PTG_Code = "COLLINSELLA", PTG_Description = "Collinsella" });
            ges.Add(new GenusStruct() { PTG_Code = "COMAMONAS", PTG_Description = "Comamonas" });
            ges.Add(new GenusStruct() { PTG_Code = "CORYNEBACTERIUM", PTG_Description = "Corynebacterium" });
            ges.Add(new GenusStruct() { PTG_Code = "CRONOBACTER", PTG_Description = "Cronobacter" });
            ges.Add(new GenusStruct() { PTG_Code = "CRYPTOCOCCUS", PTG_Description = "Cryptococcus" });
            ges.Add(new GenusStruct() { PTG_Code = "CRYPTOSPORIDIUM", PTG_Description = "Cryptosporidium" });
            ges.Add(new GenusStruct() { PTG_Code = "CUPRIAVIDUS", PTG_Description = "Cupriavidus" });
            ges.Add(new GenusStruct() { PTG_Code = "DERMABACTER", PTG_Description = "Dermabacter" });
            ges.Add(new GenusStruct() { PTG_Code = "DERMACOCCUS", PTG_Description = "Dermacoccus" });
            ges.Add(new GenusStruct() { PTG_Code = "DIALISTER", PTG_Description = "Dialister" });
            ges.Add(new GenusStruct() { PTG_Code = "DIETZIA", PTG_Description = "Dietzia" });
            ges.Add(new GenusStruct() { PTG_Code = "DYSGONOMONAS", PTG_Description = "Dysgonomonas" });
            ges.Add(new GenusStruct() { PTG_Code = "EIKENELLA", PTG_Description = "Eikenella" });
            ges.Add(new GenusStruct() { PTG_Code = "EMPEDOBACTER", PTG_Description = "Empedobacter" });
            ges.Add(new GenusStruct() { PTG_Code = "ENTEROBACTER", PTG_Description = "Enterobacter" });
            ges.Add(new GenusStruct() { PTG_Code = "ENTEROBIUS", PTG_Description = "Enterobius" });
            ges.Add(new GenusStruct() { PTG_Code = "ENTEROCOCCUS", PTG_Description = "Enterococcus" });
            ges.Add(new GenusStruct() { PTG_Code = "ERWINIA", PTG_Description = "Erwinia" });
            ges.Add(new GenusStruct() { PTG_Code = "ERYSIPELOTHRIX", PTG_Description = "Erysipelothrix" });
            ges.Add(new GenusStruct() { PTG_Code = "ESCHERICHIA", PTG_Description = "Escherichia" });
            ges.Add(new GenusStruct() { PTG_Code = "EUBACTERIUM", PTG_Description = "Eubacterium" });
            ges.Add(new GenusStruct() { PTG_Code = "EWINGELLA", PTG_Description = "Ewingella" });
            ges.Add(new GenusStruct() { PTG_Code = "EXOPHIALA", PTG_Description = "Exophiala" });
            ges.Add(new GenusStruct() { PTG_Code = "FACKLAMIA", PTG_Description = "Facklamia" });
            ges.Add(new GenusStruct() { PTG_Code = "FINEGOLDIA", PTG_Description = "Finegoldia" });
            ges.Add(new GenusStruct() { PTG_Code = "FLAVIMONAS", PTG_Description = "Flavimonas" });
            ges.Add(new GenusStruct() { PTG_Code = "FLAVOBACTERIUM", PTG_Description = "Flavobacterium" });
            ges.Add(new GenusStruct() { PTG_Code = "FRANCISELLA", PTG_Description = "Francisella" });
            ges.Add(new GenusStruct() { PTG_Code = "FUSARIUM", PTG_Description = "Fusarium" });
            ges.Add(new GenusStruct() { PTG_Code = "FUSOBACTERIUM", PTG_Description = "Fusobacterium" });
            ges.Add(new GenusStruct() { PTG_Code = "GARDNERELLA", PTG_Description = "Gardnerella" });
            ges.Add(new GenusStruct() { PTG_Code = "GEMELLA", PTG_Description = "Gemella" });
            ges.Add(new GenusStruct() { PTG_Code = "GEOSMITHIA", PTG_Description = "Geosmithia" });
            ges.Add(new GenusStruct() { PTG_Code = "GEOTRICHUM", PTG_Description = "Geotrichum" });
            ges.Add(new GenusStruct() { PTG_Code = "GIARDIA", PTG_Description = "Giardia" });
            ges.Add(new GenusStruct() { PTG_Code = "GORDONIA", PTG_Description = "Gordonia" });
            // Written as one word, this entry matches "Gramnegative rod" but not "Gram negative
            // rod", whose first word "Gram" has no entry, so that input returns string.Empty.
            ges.Add(new GenusStruct() { PTG_Code = "GRAMNEGATIVE", PTG_Description = "Gramnegative" });
            ges.Add(new GenusStruct() { PTG_Code = "GRANULICATELLA", PTG_Description = "Granulicatella" });
            ges.Add(new GenusStruct() { PTG_Code = "HAEMOPHILUS", PTG_Description = "Haemophilus" });
            ges.Add(new GenusStruct() { PTG_Code = "HAFNIA", PTG_Description = "Hafnia" });
            ges.Add(new GenusStruct() { PTG_Code = "HELCOCCUS", PTG_Description = "Helcoccus" });
            ges.Add(new GenusStruct() { PTG_Code = "HELICOBACTER", PTG_Description = "Helicobacter" });
            ges.Add(new GenusStruct() { PTG_Code = "KINGELLA", PTG_Description = "Kingella" });
            ges.Add(new GenusStruct() { PTG_Code = "KLEBSIELLA", PTG_Description = "Klebsiella" });
            ges.Add(new GenusStruct() { PTG_Code = "KLOECKERA", PTG_Description = "Kloeckera" });
            ges.Add(new GenusStruct() { PTG_Code = "KLUYVERA", PTG_Description = "Kluyvera" });
            ges.Add(new GenusStruct() { PTG_Code = "KOCURIA", PTG_Description = "Kocuria" });
            ges.Add(new GenusStruct() { PTG_Code = "LACTOBACILLUS", PTG_Description = "Lactobacillus" });
            ges.Add(new GenusStruct() { PTG_Code = "LACTOCOCCUS", PTG_Description = "Lactococcus" });
            ges.Add(new GenusStruct() { PTG_Code = "LECLERCIA", PTG_Description = "Leclercia" });
            ges.Add(new GenusStruct() { PTG_Code = "LEGIONELLA", PTG_Description = "Legionella" });
            ges.Add(new GenusStruct() { PTG_Code = "LEISHMANIA", PTG_Description = "Leishmania" });
            ges.Add(new GenusStruct() { PTG_Code = "LEPTOSPIRA", PTG_Description = "Leptospira" });
            ges.Add(new GenusStruct() { PTG_Code = "LEPTOTRICHIA", PTG_Description = "Leptotrichia" });
            ges.Add(new GenusStruct() { PTG_Code = "LEUCONOSTOC", PTG_Description = "Leuconostoc" });
            ges.Add(new GenusStruct() { PTG_Code = "LISTERIA", PTG_Description = "Listeria" });
            ges.Add(new GenusStruct() { PTG_Code = "MALASSEZIA", PTG_Description = "Malassezia" });
            ges.Add(new GenusStruct() { PTG_Code = "MICROBACTERIUM", PTG_Description = "Microbacterium" });
            ges.Add(new GenusStruct() { PTG_Code = "MICROCOCCUS", PTG_Description = "Micrococcus" });
            ges.Add(new GenusStruct() { PTG_Code = "MOBILUNCUS", PTG_Description = "Mobiluncus" });
            ges.Add(new GenusStruct() { PTG_Code = "MOELLERELLA", PTG_Description = "Moellerella" });
            ges.Add(new GenusStruct() { PTG_Code = "MORAXELLA", PTG_Description = "Moraxella" });
            ges.Add(new GenusStruct() { PTG_Code = "MORGANELLA", PTG_Description = "Morganella" });
            ges.Add(new GenusStruct() { PTG_Code = "MUCOR", PTG_Description = "Mucor" });
            ges.Add(new GenusStruct() { PTG_Code = "MYCOBACTERIUM", PTG_Description = "Mycobacterium" });
            ges.Add(new GenusStruct() { PTG_Code = "MYCOPLASMA", PTG_Description = "Mycoplasma" });
            ges.Add(new GenusStruct() { PTG_Code = "MYROIDES", PTG_Description = "Myroides" });
            ges.Add(new GenusStruct() { PTG_Code = "NEISSERIA", PTG_Description = "Neisseria" });
            ges.Add(new GenusStruct() { PTG_Code = "NOCARDIA", PTG_Description = "Nocardia" });
            ges.Add(new GenusStruct() { PTG_Code = "OCHROBACTRUM", PTG_Description = "Ochrobactrum" });
            ges.Add(new GenusStruct() { PTG_Code = "OERSKOVIA", PTG_Description = "Oerskovia" });
            ges.Add(new GenusStruct() { PTG_Code = "OLIGELLA", PTG_Description = "Oligella" });
            ges.Add(new GenusStruct() { PTG_Code = "PAECILOMYCES", PTG_Description = "Paecilomyces" });
            ges.Add(new GenusStruct() { PTG_Code = "PAENIBACILLUS", PTG_Description = "Paenibacillus" });
            ges.Add(new GenusStruct() { PTG_Code = "PANDORAEA", PTG_Description = "Pandoraea" });
            ges.Add(new GenusStruct() { PTG_Code = "PANTOEA", PTG_Description = "Pantoea" });
            ges.Add(new GenusStruct() { PTG_Code = "PARACOCCUS", PTG_Description = "Paracoccus" });
            ges.Add(new GenusStruct() { PTG_Code = "PARVIMONAS", PTG_Description = "Parvimonas" });
            ges.Add(new GenusStruct() { PTG_Code = "PASTEURELLA", PTG_Description = "Pasteurella" });
            ges.Add(new GenusStruct() { PTG_Code = "PEDIOCOCCUS", PTG_Description = "Pediococcus" });
            ges.Add(new GenusStruct() { PTG_Code = "PENICILLIUM", PTG_Description = "Penicillium" });
            // The comparison tests equality, not a prefix: "Peptococcaceae" matches here, while
            // "Peptococcus" matches only the next entry, and neither matches the other.
            ges.Add(new GenusStruct() { PTG_Code = "PEPTOCOCCACEAE", PTG_Description = "Peptococcaceae" });
            ges.Add(new GenusStruct() { PTG_Code = "PEPTOCOCCUS", PTG_Description = "Peptococcus" });
            ges.Add(new GenusStruct() { PTG_Code = "PEPTONIPHILUS", PTG_Description = "Peptoniphilus" });
            ges.Add(new GenusStruct() { PTG_Code = "PEPTOSTREPTOCOCCUS", PTG_Description = "Peptostreptococcus" });
            ges.Add(new GenusStruct() { PTG_Code = "PICHIA", PTG_Description = "Pichia" });
            ges.Add(new GenusStruct() { PTG_Code = "PLESIOMONAS", PTG_Description = "Plesiomonas" });
            ges.Add(new GenusStruct() { PTG_Code = "PORPHYROMONAS", PTG_Description = "Porphyromonas" });
            ges.Add(new GenusStruct() { PTG_Code = "PREVOTELLA", PTG_Description = "Prevotella" });
            ges.Add(new GenusStruct() { PTG_Code = "PROPIONIBACTERIUM", PTG_Description = "Propionibacterium" });
            ges.Add(new GenusStruct() { PTG_Code = "PROTEUS", PTG_Description = "Proteus" });
            ges.Add(new GenusStruct() { PTG_Code = "PROTOTHECA", PTG_Description = "Prototheca" });
            ges.Add(new GenusStruct() { PTG_Code = "PROVIDENCIA", PTG_Description = "Providencia" });
            ges.Add(new GenusStruct() { PTG_Code = "PSEUDOMONAS", PTG_Description = "Pseudomonas" });
            ges.Add(new GenusStruct() { PTG_Code = "RAHNELLA", PTG_Description = "Rahnella" });
            ges.Add(new GenusStruct() { PTG_Code = "RALSTONIA", PTG_Description = "Ralstonia" });
            ges.Add(new GenusStruct() { PTG_Code = "RAOULTELLA", PTG_Description = "Raoultella" });
            ges.Add(new GenusStruct() { PTG_Code = "RHIZOBIUM", PTG_Description = "Rhizobium" });
            ges.Add(new GenusStruct() { PTG_Code = "RHIZOPUS", PTG_Description = "Rhizopus" });
            ges.Add(new GenusStruct() { PTG_Code = "RHODOCOCCUS", PTG_Description = "Rhodococcus" });
            ges.Add(new GenusStruct() { PTG_Code = "RHODOTORULA", PTG_Description = "Rhodotorula" });
            ges.Add(new GenusStruct() { PTG_Code = "RICKETTSIA", PTG_Description = "Rickettsia" });
            ges.Add(new GenusStruct() { PTG_Code = "ROBINSONIELLA", PTG_Description = "Robinsoniella" });
            ges.Add(new GenusStruct() { PTG_Code = "ROSEOMONAS", PTG_Description = "Roseomonas" });
            ges.Add(new GenusStruct() { PTG_Code = "ROTHIA", PTG_Description = "Rothia" });
            ges.Add(new GenusStruct() { PTG_Code = "RUMINOCOCCUS", PTG_Description = "Ruminococcus" });
            ges.Add(new GenusStruct() { PTG_Code = "SACCHAROMYCES", PTG_Description = "Saccharomyces" });
            ges.Add(new GenusStruct() { PTG_Code = "SALMONELLA", PTG_Description = "Salmonella" });
            ges.Add(new GenusStruct() { PTG_Code = "SCEDOSPORIUM", PTG_Description = "Scedosporium" });
            ges.Add(new GenusStruct() { PTG_Code = "SCHIZOPHYLLUM", PTG_Description = "Schizophyllum" });
            ges.Add(new GenusStruct() { PTG_Code = "SCOPULARIOPSIS", PTG_Description = "Scopulariopsis" });
            ges.Add(new GenusStruct() { PTG_Code = "SERRATIA", PTG_Description = "Serratia" });
            ges.Add(new GenusStruct() { PTG_Code = "SHEWANELLA", PTG_Description = "Shewanella" });
            ges.Add(new GenusStruct() { PTG_Code = "SHIGELLA", PTG_Description = "Shigella" });
            ges.Add(new GenusStruct() { PTG_Code = "SLACKIA", PTG_Description = "Slackia" });
            ges.Add(new GenusStruct() { PTG_Code = "SOLOBACTERIUM", PTG_Description = "Solobacterium" });
            ges.Add(new GenusStruct() { PTG_Code = "SPHINGOBACTERIUM", PTG_Description = "Sphingobacterium" });
            ges.Add(new GenusStruct() { PTG_Code = "SPHINGOMONAS", PTG_Description = "Sphingomonas" });
            ges.Add(new GenusStruct() { PTG_Code = "STAPHYLOCOCCUS", PTG_Description = "Staphylococcus" });
            ges.Add(new GenusStruct() { PTG_Code = "STENOTROPHOMONAS", PTG_Description = "Stenotrophomonas" });
            ges.Add(new GenusStruct() { PTG_Code = "STEPHANOASCUS", PTG_Description = "Stephanoascus" });
            ges.Add(new GenusStruct() { PTG_Code = "STOMATOCOCCUS", PTG_Description = "Stomatococcus" });
            // The trailing comma is part of both fields. Because the input is cut at a space,
            // "Streptococci, group A" gives "Streptococci," and matches here, returning
            // "STREPTOCOCCI,"; the input "Streptococci" with no comma finds no entry and returns
            // string.Empty.
            ges.Add(new GenusStruct() { PTG_Code = "STREPTOCOCCI,", PTG_Description = "Streptococci," });
            // "Streptococcus pyogenes" is cut to "Streptococcus" and matches only this entry, not
            // the one above nor STREPTOMYCES below, since whole words must be equal.
            ges.Add(new GenusStruct() { PTG_Code = "STREPTOCOCCUS", PTG_Description = "Streptococcus" });
            ges.Add(new GenusStruct() { PTG_Code = "STREPTOMYCES", PTG_Description = "Streptomyces" });
            ges.Add(new GenusStruct() { PTG_Code = "TAENIA", PTG_Description = "Taenia" });
            ges.Add(new GenusStruct() { PTG_Code = "TOXOPLASMA", PTG_Description = "Toxoplasma" });
            ges.Add(new GenusStruct() { PTG_Code = "TRICHODERMA", PTG_Description = "Trichoderma" });
            ges.Add(new GenusStruct() { PTG_Code = "TRICHOPHYTON", PTG_Description = "Trichophyton" });
            ges.Add(new GenusStruct() { PTG_Code = "TRICHOSPORON", PTG_Description = "Trichosporon" });
            ges.Add(new GenusStruct() { PTG_Code = "TROPHERYMA", PTG_Description = "Tropheryma" });
            ges.Add(new GenusStruct() { PTG_Code = "TSUKAMURELLA", PTG_Description = "Tsukamurella" });
            ges.Add(new GenusStruct() { PTG_Code = "TURICELLA", PTG_Description = "Turicella" });
            ges.Add(new GenusStruct() { PTG_Code = "TURICIBACTER", PTG_Description = "Turicibacter" });
            ges.Add(new GenusStruct() { PTG_Code = "UREAPLASMA", PTG_Description = "Ureaplasma" });
            ges.Add(new GenusStruct() { PTG_Code = "VAGOCOCCUS", PTG_Description = "Vagococcus" });
            ges.Add(new GenusStruct() { PTG_Code = "VARIBACULUM", PTG_Description = "Varibaculum" });
            ges.Add(new GenusStruct() { PTG_Code = "VEILLONELLA", PTG_Description = "Veillonella" });
            ges.Add(new GenusStruct() { PTG_Code = "WEEKSELLA", PTG_Description = "Weeksella" });
            ges.Add(new GenusStruct() { PTG_Code = "WEISSELLA", PTG_Description = "Weissella" });
            ges.Add(new GenusStruct() { PTG_Code = "YERSINIA", PTG_Description = "Yersinia" });
            ges.Add(new GenusStruct() { PTG_Code = "YOKENELLA", PTG_Description = "Yokenella" });
            // Matched exactly as spelled here; an input must carry this same spelling, in any
            // letter case, to return this code.
            ges.Add(new GenusStruct() { PTG_Code = "ZYGORNYTETES", PTG_Description = "Zygornytetes" });
            ges.Add(new GenusStruct() { PTG_Code = "ZYGOSACCHAROMYCES", PTG_Description = "Zygosaccharomyces" });
            // Null and empty input skip both loops and keep the empty default; without this check
            // the IndexOf call below would throw on null.
            if (!string.IsNullOrEmpty(pathogenname))
            {
                // Only the space character is searched for, starting at index 0, so a tab or other
                // separator does not split the name and the whole string is then compared. pos is
                // -1 when there is no space.
                int pos = pathogenname.IndexOf(' ', 0);
                // pos must be above zero so that Substring(0, pos) is non-empty. A name starting
                // with a space gives pos 0 and goes to the whole-string branch, where the leading
                // space stays in the compared text; " Escherichia coli" therefore matches no entry
                // and returns string.Empty.
                if (pos > 0)
                {
                    // Linear scan over the table, with at most one description comparison per
                    // entry before a match or the end of the list.
                    foreach (GenusStruct gs in ges)
                    {
                        // Both sides are lowered before comparing, so "ESCHERICHIA coli",
                        // "escherichia coli" and "Escherichia Coli" all reduce to "escherichia"
                        // and match. The substring ends just before the first space, so later
                        // words such as species or strain never take part. The substring is
                        // recomputed for each entry tried.
                        if (gs.PTG_Description.ToLower() == pathogenname.Substring(0, pos).ToLower())
                        {
                            // The code, not the description, is what leaves the method, so the
                            // caller receives the upper-case form.
                            PTG_Code = gs.PTG_Code;
                            // Stops at the first match; if two entries ever share a description,
                            // the one added earlier decides the result.
                            break;
                        }

                    }
                }
                else
                {
                    // Reached when the name has no space (pos is -1) or starts with one (pos is
                    // 0); here the entire input must equal a description.
                    foreach (GenusStruct gs in ges)
                    {
                        // Whole-string comparison in lower case: "listeria" and "LISTERIA" both
                        // return "LISTERIA". By contrast "Listeria " with a trailing space takes
                        // the other branch, is cut to "Listeria" and also matches.
                        if (gs.PTG_Description.ToLower() == pathogenname.ToLower())
                        {
                            // As in the other branch, the matched entry's code replaces the empty
                            // default and the loop ends on the next line.
                            PTG_Code = gs.PTG_Code;
                            break;
                        }
                    }
                }

            }
            // Either a code taken from the table or string.Empty; never null, since the variable
            // starts as string.Empty and is only assigned from PTG_Code values, which are all
            // non-empty literals above.
            return PTG_Code;
        }
    }
}
