/*
 * Turns a free-text pathogen name into an upper-case species code by looking it up in a fixed
 * table of description/code pairs. The table lives inside one private method of the partial class.
 * On every call that method builds the table, takes the part of the name after its first space (or
 * the whole name when there is no space past the first character), and compares it without regard
 * to case against each description. It returns the code of the first entry that matches. Nothing
 * is kept between calls, so calls may come in any order. An empty string is the result both for a
 * null or empty name and for a name that matches no entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using RestSharp;
using System.Xml.Serialization;


namespace Garvedex.TIARAextension
{
    public partial class TiaraPatientDataToXML : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the species code for a pathogen name such as "Escherichia coli". The genus word is
        /// dropped by cutting at the first space, and the rest must equal one table description
        /// exactly once case is ignored. The method reads no instance fields and writes none, so
        /// its result depends on the argument alone. The result is the code of the first matching
        /// entry, or string.Empty when pathogenname is null, empty, or matches nothing. Callers get
        /// the same empty result for "no input" and "not found" and cannot tell them apart.
        /// </summary>
        private string Get_PTG_SPECIES(string pathogenname)
        {
            // Starts as string.Empty and changes only on a successful match. It therefore is the
            // return value for a null or empty name, for whitespace-only input, and for any name
            // that misses the table.
            string PTG_SPECIES = string.Empty;
            // The list is local and rebuilt on every call, so editing entries affects only this
            // method and needs no cache reset. Each lookup scans up to the full list in order, and
            // the first description that matches decides the code.
            List<SpeciesStruct> SpeciesList = new List<SpeciesStruct>();
            // In these entries the code is the description written in capitals, with internal
            // spaces kept. The descriptions' own capitals ("Abony" here, "abscessus" below) have
            // no effect, because both sides are lower-cased before comparison. A new entry needs a
            // description that, lower-cased, equals the text callers supply after the genus word.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ABONY", PTG_Description = "Abony" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ABSCESSUS", PTG_Description = "abscessus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ACCOLENS", PTG_Description = "accolens" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ACIDILACTICI", PTG_Description = "acidilactici" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ACIDOPHILUS", PTG_Description = "acidophilus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ACIDOVORANS", PTG_Description = "acidovorans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ACNES", PTG_Description = "acnes" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ACTINOMYCETEMCOMITANS", PTG_Description = "actinomycetemcomitans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ADECARBOXYLATA", PTG_Description = "adecarboxylata" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ADJACENS", PTG_Description = "adjacens" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ADOLESCENTIS", PTG_Description = "adolescentis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "AEROFACIENS", PTG_Description = "aerofaciens" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "AEROGENES", PTG_Description = "aerogenes" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "AERUGINOSA", PTG_Description = "aeruginosa" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "AFERMENTANS", PTG_Description = "afermentans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "AFRICANUM", PTG_Description = "africanum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "AGALACTIAE", PTG_Description = "agalactiae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "AGGLOMERANS", PTG_Description = "agglomerans" });
            // Like "Abony", this description starts with a capital letter. Matching folds case, so
            // "Salmonella agona" and "Salmonella AGONA" both give "AGONA".
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "AGONA", PTG_Description = "Agona" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ALACTOLYTICUS", PTG_Description = "alactolyticus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ALBICANS", PTG_Description = "albicans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ALCALIFACIENS", PTG_Description = "alcalifaciens" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ALCALIGENES", PTG_Description = "alcaligenes" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ALGAE", PTG_Description = "algae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ALVEI", PTG_Description = "alvei" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "AMALONATICUS", PTG_Description = "amalonaticus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "AMERICANA", PTG_Description = "americana" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "AMNIGENUS", PTG_Description = "amnigenus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "AMYCOLATUM", PTG_Description = "amycolatum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ANAEROBIUS", PTG_Description = "anaerobius" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ANGINOSUS", PTG_Description = "anginosus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ANTHROPI", PTG_Description = "anthropi" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "APHROPHILUS", PTG_Description = "aphrophilus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "APIOSPERM", PTG_Description = "apiosperm" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "APISTA", PTG_Description = "apista" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "AQUATILIS", PTG_Description = "aquatilis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ARGENTORATENSE", PTG_Description = "argentoratense" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ARGILLACEA", PTG_Description = "argillacea" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ARLETTAE", PTG_Description = "arlettae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ASACCHAR", PTG_Description = "asacchar" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ASAHII", PTG_Description = "asahii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ASBURIAE", PTG_Description = "asburiae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ASCORBATA", PTG_Description = "ascorbata" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ASIATICUM", PTG_Description = "asiaticum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ATLANTAE", PTG_Description = "atlantae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "AUREUS", PTG_Description = "aureus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "AURICULARIS", PTG_Description = "auricularis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "AURIMUCOSUM", PTG_Description = "aurimucosum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "AVIDUM", PTG_Description = "avidum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "AVIUM", PTG_Description = "avium" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "BAILII", PTG_Description = "bailii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "BARATI", PTG_Description = "barati" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "BAUMANNII", PTG_Description = "baumannii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "BERGERI", PTG_Description = "bergeri" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "BERNARDIAE", PTG_Description = "bernardiae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "BIFERMENTANS", PTG_Description = "bifermentans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "BIFIDUM", PTG_Description = "bifidum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "BIVIA", PTG_Description = "Bivia" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "BOVIS", PTG_Description = "bovis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "BOVISMORBIFICAN", PTG_Description = "bovismorbifican" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "BRAAKII", PTG_Description = "braakii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "BREVE", PTG_Description = "breve" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "BREVICAULIS", PTG_Description = "brevicaulis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "BREVIS", PTG_Description = "brevis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "BRONCHISEPTICA", PTG_Description = "bronchiseptica" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "BUCCAE", PTG_Description = "Buccae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "BUCCALIS", PTG_Description = "Buccalis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "BUTYRICUM", PTG_Description = "butyricum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "BUTZLERI", PTG_Description = "butzleri" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CACCAE", PTG_Description = "caccae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CACTOPHILA", PTG_Description = "cactophila" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CADAVERIS", PTG_Description = "cadaveris" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CALCOACETICUS", PTG_Description = "calcoaceticus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CAMBRIENSE", PTG_Description = "cambriense" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CANCEROGENUS", PTG_Description = "cancerogenus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CANDIDUM", PTG_Description = "candidum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CANIMORSUS", PTG_Description = "canimorsus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CANIS", PTG_Description = "canis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CAPITATUM", PTG_Description = "capitatum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CAPRAE", PTG_Description = "Caprae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CASEI", PTG_Description = "casei" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CASSELIFLAVUS", PTG_Description = "casseliflavus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CATARRHALIS", PTG_Description = "catarrhalis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CATENAFORMIS", PTG_Description = "catenaformis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CATENULATA", PTG_Description = "catenulata" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CAVIAE", PTG_Description = "caviae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CELERE", PTG_Description = "celere" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CELERECRESCENS", PTG_Description = "celerecrescens" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CENOCEPACIA", PTG_Description = "cenocepacia" });
            // Single-word descriptions such as this one are what a plain two-word name reaches.
            // For "Burkholderia cepacia", the first space is at index 12, the remainder " cepacia"
            // trims to "cepacia", and the lookup returns "CEPACIA".
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CEPACIA", PTG_Description = "cepacia" });
            // A description containing a space can be matched only when the caller puts a genus
            // word first. For "Burkholderia cepacia Komplex", the cut leaves "cepacia Komplex",
            // which matches here and gives "CEPACIA KOMPLEX". The bare text "cepacia Komplex" cuts
            // at index 7 to "Komplex" and finds nothing.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CEPACIA KOMPLEX", PTG_Description = "cepacia Komplex" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CEREUS", PTG_Description = "cereus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CEREVISIAE", PTG_Description = "cerevisiae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CHELONAE", PTG_Description = "chelonae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CHIMAERA", PTG_Description = "chimaera" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CHLORORAPHIS", PTG_Description = "chlororaphis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CHROMHIDROSIS", PTG_Description = "chromhidrosis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CHROMOGENES", PTG_Description = "chromogenes" });
            // The comparison is full-string equality, not a prefix or substring test. The
            // remainder "chronic" matches only this entry, and "chronica" would match nothing.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CHRONIC", PTG_Description = "chronic" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CHRYSOGENUM", PTG_Description = "chrysogenum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CIBARIA", PTG_Description = "cibaria" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CIFERRII", PTG_Description = "ciferrii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CINEREA", PTG_Description = "cinerea" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CIRCINELLOIDES", PTG_Description = "circinelloides" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CIRCULANS", PTG_Description = "circulans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CITREUM", PTG_Description = "citreum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CLOACAE", PTG_Description = "cloacae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CLOSTRIDIOFORME", PTG_Description = "clostridioforme" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "COCHLEARIUM", PTG_Description = "cochlearium" });
            // This entry and the next have the same code and descriptions that differ only in
            // their first letter. Once both sides are lower-cased they are identical, so the scan
            // always stops here and the next line is never the one chosen. The returned code is
            // "COHNII" either way.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "COHNII", PTG_Description = "Cohnii" });
            // This entry is never reached by the loop because the previous entry already matches
            // the same lower-cased text. Removing either line of the pair leaves the result for
            // "cohnii" unchanged.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "COHNII", PTG_Description = "cohnii" });
            // A three-word description. It is reached only by a four-word input such as
            // "Staphylococcus cohnii Species urealy", whose text after the first space lower-cases
            // to "cohnii species urealy". "Staphylococcus cohnii" alone stops at the single-word
            // entry above.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "COHNII SPECIES UREALY", PTG_Description = "cohnii Species urealy" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "COLI", PTG_Description = "coli" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "COLLICULOSA", PTG_Description = "colliculosa" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "COMMUNE", PTG_Description = "commune" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CONCEPTIONENSE", PTG_Description = "conceptionense" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CONCISUS", PTG_Description = "concisus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CONDIMENTI", PTG_Description = "condimenti" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CONFUSUM", PTG_Description = "confusum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CONORII", PTG_Description = "conorii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CONSTELLATUS", PTG_Description = "constellatus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CORPORIS", PTG_Description = "Corporis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CORRODENS", PTG_Description = "corrodens" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "COYLEAE", PTG_Description = "coyleae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CREMORIS", PTG_Description = "cremoris" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CRISPATUS", PTG_Description = "crispatus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CRISTATUS", PTG_Description = "cristatus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CRYOCRESCENS", PTG_Description = "cryocrescens" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CURTISII", PTG_Description = "curtisii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CURVATUS", PTG_Description = "curvatus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CURVUS", PTG_Description = "curvus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "CYRIACIGEORGICA", PTG_Description = "cyriacigeorgica" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DAGMATIS", PTG_Description = "dagmatis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DAVISAE", PTG_Description = "davisae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DECARBOXYL", PTG_Description = "decarboxyl" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DEFECTIVA", PTG_Description = "defectiva" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DENITRIFICANS", PTG_Description = "denitrificans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DENTALIS", PTG_Description = "dentalis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DENTICOLA", PTG_Description = "Denticola" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DENTOCARIOSA", PTG_Description = "dentocariosa" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DERBY", PTG_Description = "derby" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DERMATITIDIS", PTG_Description = "dermatitidis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DIFFICILE", PTG_Description = "difficile" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DIMINUTA", PTG_Description = "diminuta" });
            // The spelling must agree letter for letter after case folding. An input whose epithet
            // differs from "diphteriae" by even one letter returns string.Empty instead of this
            // code.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DIPHTERIAE", PTG_Description = "diphteriae" });
            // Reached by "Corynebacterium diphteriae mitis": the cut at index 15 leaves
            // "diphteriae mitis". The shorter "Corynebacterium diphteriae" maps to the previous
            // entry instead, because the remainder there is the single word.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DIPHTERIAE MITIS", PTG_Description = "diphteriae mitis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DIPLOKOKKEN", PTG_Description = "Diplokokken" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DISIENS", PTG_Description = "Disiens" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DISPERSA", PTG_Description = "dispersa" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DISTASONIS", PTG_Description = "distasonis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DIVERSUS", PTG_Description = "diversus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DUBLINIENSIS", PTG_Description = "dubliniensis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DURANS", PTG_Description = "durans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DYSGALACTIAE", PTG_Description = "dysgalactiae" });
            // Reached by "Streptococcus dysgalactiae equisimilis": the first space at index 13
            // leaves "dysgalactiae equisimilis". The one-word "equisimilis" entry further down is
            // used only for inputs whose remainder is that word alone.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "DYSGALACTIAE EQUISIMILIS", PTG_Description = "dysgalactiae equisimilis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ELEGANS", PTG_Description = "elegans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ELONGATA", PTG_Description = "elongata" });
            // "Salmonella enterica Typhimurium" does not reach this entry or the "Typhimurium"
            // one. The remainder "enterica Typhimurium" equals neither description, so the method
            // returns string.Empty. Only the text after the first space is compared as a whole.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ENTERICA", PTG_Description = "Enterica" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ENTERITIDIS", PTG_Description = "Enteritidis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ENTEROCOLITICA", PTG_Description = "enterocolitica" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "EPIDERMIDIS", PTG_Description = "epidermidis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "EQUI", PTG_Description = "equi" });
            // Reached only when the text after the first space reads "equi species equi". An input
            // such as "Streptococcus equi" stops at the preceding single-word "equi" entry and
            // returns "EQUI".
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "EQUI SPECIES EQUI", PTG_Description = "equi species equi" });
            // The same pattern as the entry above with a different final word. "Streptococcus equi
            // species zooepidemicus" leaves "equi species zooepidemicus" after the cut and returns
            // this code.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "EQUI SPECIES ZOOEPIDEMICUS", PTG_Description = "equi species zooepidemicus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "EQUINUS", PTG_Description = "equinus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "EQUISIMILIS", PTG_Description = "equisimilis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "EQUORUM", PTG_Description = "Equorum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ERYTHROPOLIS", PTG_Description = "erythropolis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "EUROPEUS", PTG_Description = "europeus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "EXIGUA", PTG_Description = "exigua" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FABIANII", PTG_Description = "fabianii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FAECALIS", PTG_Description = "faecalis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FAECIUM", PTG_Description = "faecium" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FAMATA", PTG_Description = "famata" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FARCINICA", PTG_Description = "farcinica" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FARMERI", PTG_Description = "farmeri" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FERGUSONII", PTG_Description = "fergusonii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FERMENTUM", PTG_Description = "fermentum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FETUS", PTG_Description = "fetus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FICARIA", PTG_Description = "ficaria" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FLAVESCENS", PTG_Description = "flavescens" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FLAVUS", PTG_Description = "flavus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FLEXNERI", PTG_Description = "flexneri" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FLUORESCENS", PTG_Description = "fluorescens" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FLUVIALIS", PTG_Description = "fluvialis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FOLIORUM", PTG_Description = "foliorum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FONTICOLA", PTG_Description = "fonticola" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FORMOSUS", PTG_Description = "formosus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FORTUITUM", PTG_Description = "fortuitum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FRAGILIS", PTG_Description = "fragilis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FREUNDII", PTG_Description = "freundii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FULVA", PTG_Description = "fulva" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FUMIGATUS", PTG_Description = "fumigatus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "FURFUR", PTG_Description = "furfur" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GADEI", PTG_Description = "gadei" });
            // This entry and the next have the same code and descriptions that differ only in
            // case. After lower-casing both read "gallinarum", so the scan stops here for any
            // spelling and the following line is never the match.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GALLINARUM", PTG_Description = "gallinarum" });
            // This entry is unreachable for lookups because the preceding entry matches the same
            // lower-cased text first. Both carry "GALLINARUM", so the returned value does not
            // depend on which one is kept.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GALLINARUM", PTG_Description = "Gallinarum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GALLOLYTICUS", PTG_Description = "gallolyticus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GARVIEAE", PTG_Description = "garvieae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GASSERI", PTG_Description = "gasseri" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GASTRI", PTG_Description = "gastri" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GERGOVIAE", PTG_Description = "gergoviae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GINGIVALIS", PTG_Description = "gingivalis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GLABRATA", PTG_Description = "glabrata" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GLADIOLI", PTG_Description = "gladioli" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GLEUM", PTG_Description = "gleum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GLUCURONOLYTICUM", PTG_Description = "glucuronolyticum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GLYCOLICUM", PTG_Description = "glycolicum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GONORRHOEAE", PTG_Description = "gonorrhoeae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GORBACHII", PTG_Description = "gorbachii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GORDONAE", PTG_Description = "gordonae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GORDONII", PTG_Description = "gordonii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GRANULOSUM", PTG_Description = "granulosum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GRIMESII", PTG_Description = "grimesii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "GUILLIERMONDII", PTG_Description = "guilliermondii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "HAEMOLYSANS", PTG_Description = "haemolysans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "HAEMOLYTICUM", PTG_Description = "haemolyticum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "HAEMOLYTICUS", PTG_Description = "haemolyticus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "HAEMULONII", PTG_Description = "haemulonii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "HAIFA", PTG_Description = "Haifa" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "HASTIFORME", PTG_Description = "hastiforme" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "HATHEWAYI", PTG_Description = "hathewayi" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "HECKESHORNENSE", PTG_Description = "heckeshornense" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "HERMANNII", PTG_Description = "hermannii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "HINZII", PTG_Description = "hinzii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "HIRAE", PTG_Description = "hirae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "HODLERI", PTG_Description = "hodleri" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "HOLLANDICUS", PTG_Description = "hollandicus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "HOLMII", PTG_Description = "holmii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "HOMINIS", PTG_Description = "hominis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "HYDROGENALIS", PTG_Description = "hydrogenalis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "HYDROPHILA", PTG_Description = "hydrophila" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ICTEROHAEMORRHAGIAE", PTG_Description = "icterohaemorrhagiae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "INCONSPICUA", PTG_Description = "inconspicua" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "INDOLICUS", PTG_Description = "indolicus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "INDOLOGENES", PTG_Description = "indologenes" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "INFANTARIUS", PTG_Description = "infantarius" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "INFLUENZAE", PTG_Description = "influenzae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "INKIN", PTG_Description = "inkin" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "INNOCUUM", PTG_Description = "innocuum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "INSIDIOSA", PTG_Description = "insidiosa" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "INTERMEDIA", PTG_Description = "Intermedia" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "INTERMEDIUS", PTG_Description = "intermedius" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "INTESTINALIS", PTG_Description = "intestinalis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "INTRACELLULARE", PTG_Description = "intracellulare" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ISRAELI", PTG_Description = "israeli" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "JAPONICA", PTG_Description = "japonica" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "JEIKEIUM", PTG_Description = "jeikeium" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "JEJUNI", PTG_Description = "jejuni" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "JENSENII", PTG_Description = "jensenii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "JESSENII", PTG_Description = "jessenii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "JOHNSONII", PTG_Description = "johnsonii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "JUNII", PTG_Description = "junii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "KANSASII", PTG_Description = "kansasii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "KEFYR", PTG_Description = "kefyr" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "KENTUCKY", PTG_Description = "Kentucky" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "KILONENSIS", PTG_Description = "kilonensis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "KINGAE", PTG_Description = "kingae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "KLOOSII", PTG_Description = "kloosii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "KOBEI", PTG_Description = "kobei" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "KOREENSIS", PTG_Description = "koreensis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "KOSERI", PTG_Description = "koseri" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "KRISTINAE", PTG_Description = "kristinae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "KROPPENSTEDTII", PTG_Description = "kroppenstedtii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "KRUSEI", PTG_Description = "krusei" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "KUNZII", PTG_Description = "kunzii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LACTAMICA", PTG_Description = "lactamica" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LACTIS", PTG_Description = "lactis" });
            // Inputs in the form "Lactococcus lactis Species cremoris" leave "lactis species
            // cremoris" after the cut and map here. "Lactococcus lactis" maps to the "lactis"
            // entry above, and "Lactococcus cremoris" maps to "CREMORIS".
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LACTIS SPECIES CREMORIS", PTG_Description = "lactis Species cremoris" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LACUNATA", PTG_Description = "lacunata" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LAMBICA", PTG_Description = "lambica" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LAMBLIA", PTG_Description = "lamblia" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LARI", PTG_Description = "lari" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LENTIFLAVUM", PTG_Description = "lentiflavum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LENTUM", PTG_Description = "lentum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LENTUS", PTG_Description = "lentus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LICHENIFORMIS", PTG_Description = "licheniformis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LILACINUS", PTG_Description = "lilacinus" });
            // This entry and the next repeat the code "LIMOSUM" with descriptions differing only
            // in the first letter's case. This first one wins every time, and the lookup result is
            // the same either way.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LIMOSUM", PTG_Description = "Limosum" });
            // Shadowed by the previous entry, since "Limosum" and "limosum" are equal once
            // lower-cased and the loop breaks on the first hit.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LIMOSUM", PTG_Description = "limosum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LINENS", PTG_Description = "linens" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LIPOLYTICA", PTG_Description = "lipolytica" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LIQUEFACIENS", PTG_Description = "liquefaciens" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LOESCHEII", PTG_Description = "Loescheii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LONGBEACHAE", PTG_Description = "longbeachae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LUDWIGII", PTG_Description = "ludwigii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LUGDUNENSIS", PTG_Description = "lugdunensis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LUSITANIAE", PTG_Description = "lusitaniae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LUTEOLA", PTG_Description = "luteola" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LUTEUS", PTG_Description = "luteus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LUTRAE", PTG_Description = "lutrae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LWOFFII", PTG_Description = "lwoffii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "LYLAE", PTG_Description = "lylae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MACGINLEYI", PTG_Description = "macginleyi" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MAGNA", PTG_Description = "magna" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MAGNOLIAE", PTG_Description = "magnoliae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MALMOENSE", PTG_Description = "malmoense" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MALODORATUS", PTG_Description = "malodoratus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MALTOPHILIA", PTG_Description = "maltophilia" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MANNITOLILYTIC", PTG_Description = "mannitolilytic" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MARCESCENS", PTG_Description = "marcescens" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MARINUM", PTG_Description = "marinum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MARNEFFEI", PTG_Description = "marneffei" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MASSILIENSE", PTG_Description = "massiliense" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MEGATERIUM", PTG_Description = "megaterium" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MELANINOGENICA", PTG_Description = "melaninogenica" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MELITENSIS", PTG_Description = "melitensis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MENDOCINA", PTG_Description = "mendocina" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MENINGITIDIS", PTG_Description = "meningitidis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MENINGOSEPTICUM", PTG_Description = "meningosepticum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MERDAE", PTG_Description = "merdae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MESENTEROIDES", PTG_Description = "mesenteroides" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MEYERI", PTG_Description = "meyeri" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MICRA", PTG_Description = "micra" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MICRAEROPHILUS", PTG_Description = "micraerophilus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MICROSPORUS", PTG_Description = "microsporus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MINUTISSIMUM", PTG_Description = "minutissimum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MIRABILIS", PTG_Description = "mirabilis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MITIS", PTG_Description = "mitis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MONOCYTOGENES", PTG_Description = "monocytogenes" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MONTEILII", PTG_Description = "monteilii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MONTEVIDEO", PTG_Description = "Montevideo" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MOOREI", PTG_Description = "moorei" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MORBILLORUM", PTG_Description = "morbillorum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MORGANII", PTG_Description = "morganii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MORTIFERUM", PTG_Description = "mortiferum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MUCI", PTG_Description = "muci" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MUCILAGINOSA", PTG_Description = "mucilaginosa" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MUCILAGINOSUS", PTG_Description = "mucilaginosus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MUCOGENICUM", PTG_Description = "mucogenicum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MUCOIDES", PTG_Description = "mucoides" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MUCOSA", PTG_Description = "mucosa" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MULTIVORANS", PTG_Description = "multivorans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MULTIVORUM", PTG_Description = "multivorum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MULTOCIDA", PTG_Description = "multocida" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MUNDTII", PTG_Description = "mundtii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MURINUS", PTG_Description = "murinus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MUTANS", PTG_Description = "mutans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MYCOIDES", PTG_Description = "mycoides" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "MYCOTOXINIVORANS", PTG_Description = "mycotoxinivorans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "NAESLUNDII", PTG_Description = "naeslundii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "NECATOR", PTG_Description = "necator" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "NECROPHORUM", PTG_Description = "necrophorum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "NEOFORMANS", PTG_Description = "neoformans" });
            // Equality, not prefix matching, keeps this short entry from catching longer words.
            // "neu" matches only "neu", and the next entry, "neuii", needs all five letters.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "NEU", PTG_Description = "neu" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "NEUII", PTG_Description = "neuii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "NIDULANS", PTG_Description = "nidulans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "NIGER", PTG_Description = "niger" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "NISHINO", PTG_Description = "nishino" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "NIVARIENSIS", PTG_Description = "nivariensis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "NONLIQUEFACIENS", PTG_Description = "nonliquefaciens" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "NORDII", PTG_Description = "nordii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "NORVEGENSIS", PTG_Description = "norvegensis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "NOSOCOMIALIS", PTG_Description = "nosocomialis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "NUCLEATUM", PTG_Description = "nucleatum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "OCHRACEA", PTG_Description = "ochracea" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ODONTOLYTICUS", PTG_Description = "odontolyticus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ODORATUM", PTG_Description = "odoratum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ODORIFERA", PTG_Description = "odorifera" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "OHIO", PTG_Description = "Ohio" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "OLEOVORANS", PTG_Description = "oleovorans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ORALIS", PTG_Description = "oralis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ORIS", PTG_Description = "oris" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ORNITHINOLYTICA", PTG_Description = "ornithinolytica" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ORTHOPSILOSIS", PTG_Description = "orthopsilosis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ORYZIHABITANS", PTG_Description = "oryzihabitans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "OSLOENSIS", PTG_Description = "osloensis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "OTITIDIS", PTG_Description = "otitidis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "OTITIDISCAV", PTG_Description = "otitidiscav" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "OTITIS", PTG_Description = "otitis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "OVATUS", PTG_Description = "ovatus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "OXYSPORUM", PTG_Description = "oxysporum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "OXYTOCA", PTG_Description = "oxytoca" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "OZAENAE", PTG_Description = "ozaenae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PACHYDERMATIS", PTG_Description = "pachydermatis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PALLENS", PTG_Description = "pallens" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PALMIOLEOPHILA", PTG_Description = "palmioleophila" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PARACASEI", PTG_Description = "paracasei" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PARAHAEMOLYTICUS", PTG_Description = "parahaemolyticus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PARAINFLUENZAE", PTG_Description = "parainfluenzae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PARAOXYDANS", PTG_Description = "paraoxydans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PARAPSILOSIS", PTG_Description = "parapsilosis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PARAPUTRIFICUM", PTG_Description = "paraputrificum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PARARUGOSA", PTG_Description = "pararugosa" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PARASANGUINIS", PTG_Description = "parasanguinis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PARASCROFULACEUM", PTG_Description = "parascrofulaceum" });
            // The capital "P" and the trailing letter are part of the description. "Salmonella
            // Paratyphi A" cuts at index 10 to "Paratyphi A" and returns "PARATYPHI A". A bare
            // "Paratyphi A" cuts at index 9 to "A" and returns string.Empty.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PARATYPHI A", PTG_Description = "Paratyphi A" });
            // Differs from the previous entry only in the final letter. "Salmonella paratyphi b"
            // lower-cases to the same remainder and returns "PARATYPHI B".
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PARATYPHI B", PTG_Description = "Paratyphi B" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PARVULA", PTG_Description = "parvula" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PARVULUM", PTG_Description = "parvulum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PASTEURI", PTG_Description = "pasteuri" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PASTEURIANUS", PTG_Description = "pasteurianus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PAUCIMOBILIS", PTG_Description = "paucimobilis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PAUCULA", PTG_Description = "paucula" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PAUCULUS", PTG_Description = "pauculus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PENNERI", PTG_Description = "penneri" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PENTOSACEUS", PTG_Description = "pentosaceus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PEORIENSIS", PTG_Description = "peoriensis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PERFLAVA", PTG_Description = "perflava" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PERFRINGENS", PTG_Description = "perfringens" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PETRII", PTG_Description = "petrii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PETTENKOFERI", PTG_Description = "pettenkoferi" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PICKETTII", PTG_Description = "pickettii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PITTII", PTG_Description = "pittii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PLANTARUM", PTG_Description = "plantarum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PLANTICOLA", PTG_Description = "planticola" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PLECOGLOSSICIDA", PTG_Description = "plecoglossicida" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PLURANIMALIUM", PTG_Description = "pluranimalium" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PLYMUTHICA", PTG_Description = "plymuthica" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PNEUMONIAE", PTG_Description = "pneumoniae" });
            // A three-word description. It is reached from "Streptococcus pneumoniae species
            // pneumomiae", while "Streptococcus pneumoniae" stops at the one-word "pneumoniae"
            // entry just above. The final word must be spelled exactly as stored here for the
            // match to succeed.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PNEUMONIAE SPECIES PNEUMOMIAE", PTG_Description = "pneumoniae species pneumomiae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PNEUMOPHILA", PTG_Description = "pneumophila" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PNEUMOSINTES", PTG_Description = "pneumosintes" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PNEUMOTROPICA", PTG_Description = "pneumotropica" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "POLYMYXA", PTG_Description = "polymyxa" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "POLYSACCHAREA", PTG_Description = "polysaccharea" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PORCINUM", PTG_Description = "porcinum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PREVOTII", PTG_Description = "prevotii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PROLIFICA", PTG_Description = "prolifica" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PROPINQUUM", PTG_Description = "propinquum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PROPIONICUM", PTG_Description = "propionicum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PROTEAMACULANS", PTG_Description = "proteamaculans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PSEUDINTERMEDIUS", PTG_Description = "pseudintermedius" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PSEUDOALCALIGENES", PTG_Description = "pseudoalcaligenes" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PSEUDOAVIUM", PTG_Description = "pseudoavium" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PSEUDODIPHTHERITICUM", PTG_Description = "pseudodiphtheriticum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PSEUDOMESENTEROIDES", PTG_Description = "pseudomesenteroides" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PSEUDOPNEUMONIAE", PTG_Description = "pseudopneumoniae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PSEUDOTUBERCULOSIS", PTG_Description = "pseudotuberculosis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PULCHERRIMA", PTG_Description = "pulcherrima" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PULLULANS", PTG_Description = "pullulans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PULMONICOLA", PTG_Description = "pulmonicola" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PULMONIS", PTG_Description = "pulmonis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PUMILUS", PTG_Description = "pumilus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PUTIDA", PTG_Description = "putida" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PUTREFACIENS", PTG_Description = "putrefaciens" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PYLORI", PTG_Description = "pylori" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "PYOGENES", PTG_Description = "pyogenes" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "RADICIDENTIS", PTG_Description = "radicidentis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "RADINGAE", PTG_Description = "radingae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "RADIOBACTER", PTG_Description = "radiobacter" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "RADIORESISTENS", PTG_Description = "radioresistens" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "RAFFINOLACTIS", PTG_Description = "raffinolactis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "RAFFINOSUS", PTG_Description = "raffinosus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "RAMOSUM", PTG_Description = "ramosum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "RECTUS", PTG_Description = "rectus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "REGENSBURGEI", PTG_Description = "regensburgei" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "RETTGERI", PTG_Description = "rettgeri" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "RHAMNOSUS", PTG_Description = "rhamnosus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "RHODOCHROUS", PTG_Description = "rhodochrous" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "RHUSIOPATHIAE", PTG_Description = "rhusiopathiae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "RIEGELII", PTG_Description = "riegelii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "RIMAE", PTG_Description = "rimae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ROSEA", PTG_Description = "rosea" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "RUBIDAEA", PTG_Description = "rubidaea" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "RUBRUM", PTG_Description = "rubrum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "RUGOSA", PTG_Description = "rugosa" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SACCHAROLYTICUS", PTG_Description = "saccharolyticus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SAINTPAUL", PTG_Description = "Saintpaul" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SAKAZAKII", PTG_Description = "sakazakii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SAKEI", PTG_Description = "sakei" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SALIVARIUM", PTG_Description = "salivarium" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SALIVARIUS", PTG_Description = "salivarius" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SALMONICID", PTG_Description = "salmonicid" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SALYERSIAE", PTG_Description = "salyersiae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SANGUIN", PTG_Description = "sanguin" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SANGUINIS", PTG_Description = "sanguinis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SAPROPHYTICUS", PTG_Description = "saprophyticus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SCHAALII", PTG_Description = "schaalii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SCHINDLERI", PTG_Description = "schindleri" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SCHLEIFERI", PTG_Description = "schleiferi" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SCIURI", PTG_Description = "sciuri" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SEDLAKII", PTG_Description = "sedlakii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SEGNIS", PTG_Description = "segnis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SEPTICUM", PTG_Description = "septicum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SHIGELLOIDES", PTG_Description = "shigelloides" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SICCA", PTG_Description = "sicca" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SILVICOLA", PTG_Description = "silvicola" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SIMIAE", PTG_Description = "simiae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SIMPLEX", PTG_Description = "simplex" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SIMULANS", PTG_Description = "simulans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SINGULARE", PTG_Description = "singulare" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SOBRIA", PTG_Description = "sobria" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SOBRINUS", PTG_Description = "sobrinus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SONNEI", PTG_Description = "sonnei" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SORDELLII", PTG_Description = "sordellii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SPANUS", PTG_Description = "spanus" });
            // A generic entry rather than a species epithet. A name such as "Enterococcus species"
            // leaves "species" after the cut and returns "SPECIES", so a genus-only report with
            // this word still gets a code.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SPECIES", PTG_Description = "species" });
            // Same role as the entry above with another spelling. "Candida Spezies" and "Candida
            // spezies" both return "SPEZIES", because case is ignored.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SPEZIES", PTG_Description = "Spezies" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SPHAERICA", PTG_Description = "sphaerica" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SPHAERICUS", PTG_Description = "sphaericus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SPHENOIDES", PTG_Description = "sphenoides" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SPIRITIVORUM", PTG_Description = "spiritivorum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SPOROGENES", PTG_Description = "sporogenes" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SPOROSPHAEROIDES", PTG_Description = "sporosphaeroides" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SPUTIGENA", PTG_Description = "sputigena" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SPUTORUM", PTG_Description = "sputorum" });
            // The full stop is part of the description. "Enterobacter ssp." returns "SSP.", but
            // "Enterobacter ssp" without the stop leaves "ssp" and returns string.Empty.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SSP.", PTG_Description = "ssp." });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "STABILIS", PTG_Description = "stabilis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "STANLEY", PTG_Description = "stanley" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "STAPHYLOCCI", PTG_Description = "staphylocci" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "STERCORIS", PTG_Description = "stercoris" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "STOMATIS", PTG_Description = "stomatis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "STRIATUM", PTG_Description = "striatum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "STUARTII", PTG_Description = "stuartii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "STUTZERI", PTG_Description = "stutzeri" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SUBFLAVA", PTG_Description = "subflava" });
            // "Salmonella subspecies" leaves "subspecies" and returns this code. The word must
            // stand alone after the genus, because "subspecies enterica" would compare as a whole
            // and miss.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SUBSPECIES", PTG_Description = "subspecies" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SUBTILIS", PTG_Description = "Subtilis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SYMBIOSUM", PTG_Description = "symbiosum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "SZULGAI", PTG_Description = "szulgai" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "TERREUS", PTG_Description = "terreus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "TERRIGENA", PTG_Description = "terrigena" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "TERTIUM", PTG_Description = "tertium" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "TESTOSTERONI", PTG_Description = "testosteroni" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "THAILANDICUS", PTG_Description = "thailandicus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "THALPOPHILUM", PTG_Description = "thalpophilum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "THERMOPHILUS", PTG_Description = "thermophilus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "THETAIOTAOMICRON", PTG_Description = "thetaiotaomicron" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "THORALTENSIS", PTG_Description = "thoraltensis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "THURINGIENSIS", PTG_Description = "thuringiensis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "TONSURANS", PTG_Description = "tonsurans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "TRACHOMATIS", PTG_Description = "trachomatis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "TREMATUM", PTG_Description = "trematum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "TRITICI", PTG_Description = "tritici" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "TROPICALIS", PTG_Description = "tropicalis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "TUBERCULOSIS", PTG_Description = "tuberculosis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "TUBERCULOSTEA", PTG_Description = "tuberculostea" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "TULARENSIS", PTG_Description = "tularensis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "TURICENSIS", PTG_Description = "turicensis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "TYPHI", PTG_Description = "Typhi" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "TYPHIMURIUM", PTG_Description = "Typhimurium" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "UBERIS", PTG_Description = "uberis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "UNIFORMIS", PTG_Description = "uniformis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "UREALYTICUM", PTG_Description = "urealyticum" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "UREOLYTICA", PTG_Description = "ureolytica" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "UREOLYTICUS", PTG_Description = "ureolyticus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "URETHRALIS", PTG_Description = "urethralis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "URINAE", PTG_Description = "urinae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "URINALIS", PTG_Description = "urinalis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "UROGENITALIS", PTG_Description = "urogenitalis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "URSINGII", PTG_Description = "ursingii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "UTILIS", PTG_Description = "utilis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "VAGINAE", PTG_Description = "vaginae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "VAGINALIS", PTG_Description = "vaginalis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "VALIDA", PTG_Description = "valida" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "VARIANS", PTG_Description = "varians" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "VARIUM", PTG_Description = "varium" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "VERMICULARIS", PTG_Description = "vermicularis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "VERONII", PTG_Description = "veronii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "VERSICOLOR", PTG_Description = "versicolor" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "VESICULARIS", PTG_Description = "vesicularis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "VESTIBULARIS", PTG_Description = "vestibularis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "VIETNAMIENSIS", PTG_Description = "vietnamiensis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "VIRCHOW", PTG_Description = "Virchow" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "VIRIDANS", PTG_Description = "viridans" });
            // "Streptococcus viridans group" returns "VIRIDANS GROUP" and "Streptococcus viridans"
            // returns "VIRIDANS". "viridans group" with no genus cuts at index 8 to "group" and
            // matches neither.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "VIRIDANS GROUP", PTG_Description = "viridans group" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "VIRIDESCENS", PTG_Description = "viridescens" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "VISCOSUS", PTG_Description = "viscosus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "VULGARIS", PTG_Description = "vulgaris" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "VULGATUS", PTG_Description = "vulgatus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "VULNERIS", PTG_Description = "vulneris" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "WARNERI", PTG_Description = "warneri" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "WHIPPELEI", PTG_Description = "whippelei" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "WICKERHAMII", PTG_Description = "wickerhamii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "WISCONSIS", PTG_Description = "wisconsis" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "XENOPI", PTG_Description = "xenopi" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "XEROSIS", PTG_Description = "xerosis" });
            // Two-word description reached by "Achromobacter xylosoxidans denitrificans".
            // "Achromobacter denitrificans" reaches the separate single-word "denitrificans" entry
            // instead.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "XYLOSOXIDANS DENITRIFICANS", PTG_Description = "xylosoxidans denitrificans" });
            // "Achromobacter xylosoxidans xylosoxidans" leaves "xylosoxidans xylosoxidans" and
            // returns this code. The table has no one-word "xylosoxidans" entry, so "Achromobacter
            // xylosoxidans" leaves "xylosoxidans", matches no entry, and returns string.Empty.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "XYLOSOXIDANS XYLOSOXIDANS", PTG_Description = "xylosoxidans xylosoxidans" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "XYLOSUS", PTG_Description = "xylosus" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "YEEII", PTG_Description = "yeeii" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "YOUNGAE", PTG_Description = "youngae" });
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ZOODEGMATIS", PTG_Description = "zoodegmatis" });
            // Last table entry. Any new entry added after this point is still searched, but it is
            // chosen only if no earlier description matches the same lower-cased text.
            SpeciesList.Add(new SpeciesStruct { PTG_Code = "ZOOHELCUM", PTG_Description = "zoohelcum" });
            // Null and "" skip the lookup entirely and return string.Empty without an exception.
            // Whitespace-only text such as "   " passes this test and is handled below: its first
            // space is at index 0, so it goes to the whole-name branch and matches nothing.
            if (!string.IsNullOrEmpty(pathogenname))
            {
                // Finds the first space character only, counting from the start; a startIndex of 0
                // searches the whole string. The result is -1 when there is none. Tabs and other
                // whitespace are not separators here, so "Escherichia\tcoli" yields -1 and is
                // compared as one string, which matches nothing.
                int SearchForIndex = pathogenname.IndexOf(' ', 0);
                // The test is greater than zero, so both -1 (no space) and 0 (leading space) fall
                // to the whole-name branch. Only a space after at least one other character splits
                // off a genus word. Example: "Escherichia coli" gives 11 and takes this branch; "
                // coli" gives 0 and takes the other.
                if (SearchForIndex > 0)
                {
                    // Linear scan in list order. Reaching the end without a break leaves
                    // PTG_SPECIES as string.Empty.
                    foreach (SpeciesStruct SpeciesListItem in SpeciesList)
                    {
                        // Substring keeps the space at SearchForIndex and everything after it, and
                        // Trim then strips that space, any extra spaces, and trailing whitespace.
                        // "Escherichia  coli" gives "  coli" and then "coli". Everything after the
                        // first space is kept, so a third word stays in the compared text:
                        // "Escherichia coli O157" becomes "coli o157" and misses. A trailing space
                        // alone, as in "coli ", gives index 4 and an empty remainder that equals
                        // no description.
                        if (SpeciesListItem.PTG_Description.ToLower() == pathogenname.Substring(SearchForIndex).Trim().ToLower())
                        {
                            // Takes the matched entry's code as stored, in capitals with any
                            // internal spaces, not the caller's text.
                            PTG_SPECIES = SpeciesListItem.PTG_Code;
                            // Stops at the first match, so among entries whose descriptions are
                            // equal after lower-casing, the earliest in the list decides the
                            // result. In the pairs above both entries share a code, so the choice
                            // does not change the returned value.
                            break;
                        }
                    }
                }
                else
                {
                    // Used when the name has no space, or when its first character is a space. The
                    // whole string is then the epithet candidate, as for "aureus", which returns
                    // "AUREUS". A genus-only name such as "Candida" is compared whole and returns
                    // string.Empty unless the table holds that word.
                    foreach (SpeciesStruct SpeciesListItem in SpeciesList)
                    {
                        // Here the name is compared whole with no Trim. A leading space makes the
                        // text differ from every description, so " coli" returns string.Empty.
                        // Case is still ignored on both sides.
                        if (SpeciesListItem.PTG_Description.ToLower() == pathogenname.ToLower())
                        {
                            // Same assignment as in the other branch, so both paths report a match
                            // as the entry's code.
                            PTG_SPECIES = SpeciesListItem.PTG_Code;
                            // First match wins here too, so the shadowed duplicate entries behave
                            // the same no matter which branch handled the name.
                            break;
                        }
                    }
                }
            }
            // Never returns null: the value is either a code from the table or string.Empty. The
            // empty result covers no input, a separator-only remainder, and an epithet missing
            // from the table.
            return PTG_SPECIES;

        }   // Get_PTG_SPECIES

     }
}
