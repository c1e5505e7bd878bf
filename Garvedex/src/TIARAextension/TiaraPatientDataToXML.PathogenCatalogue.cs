/*
 * Builds a fixed catalogue of 724 genus and description pairs inside one private method of the
 * partial TiaraPatientDataToXML class, then reduces it to two de-duplicated lists. Genus names go
 * into GenusStruct entries keyed by their exact spelling. Descriptions go into SpeciesStruct
 * entries keyed by their exact text across all genera, and each entry gets an upper-cased copy of
 * its name as PTG_Code. Both lists are then sorted by that code and rendered as text of C# Add
 * statements, one line per entry. All work happens on locals created inside the method, so calls
 * share no state and need no particular order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Garvedex.TIARAextension
{
    public partial class TiaraPatientDataToXML : INotifyPropertyChanged
    {
        /// <summary>
        /// Works in three phases. The literal table is filled first. A single pass then splits each
        /// row into its genus and its description, with duplicate checks. Finally, two sorted
        /// passes turn the results into statement text. The method takes no input and touches no
        /// fields, so each call repeats the same work on the same data. With 724 rows and a linear
        /// Where/Any lookup per row in each branch, the duplicate checks cost roughly the row count
        /// times the current list size.
        /// </summary>
        private void Get_All_Pathogen_plus_Species()
        {
            // Holds raw rows where PTG_Code carries the genus name and PTG_Description the species
            // part. The species part can be empty, several words, or a placeholder such as species
            // or ssp. Row order only decides which row first introduces a description, and how
            // ties fall after sorting. Both output lists are sorted by code afterwards, so their
            // final order does not depend on where a row sits here.
            List<SpeciesStruct> lst_SpeciesComplete = new List<SpeciesStruct>();

            // An empty description still registers the genus. The Abiotrophia row adds GenusStruct
            // ABIOTROPHIA here, while the species branch skips it because IsNullOrEmpty is true.
            // The next two rows find the genus already present, so they only add ADJACENS and
            // DEFECTIVA to the species list.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Abiotrophia", PTG_Description = "" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Abiotrophia", PTG_Description = "adjacens" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Abiotrophia", PTG_Description = "defectiva" });
            // First row with the placeholder species, so it creates the single SPECIES entry.
            // Every later row whose description is exactly species, from Achromobacter down to
            // Weeksella, finds that entry present and adds nothing to the species list. Each such
            // row can still contribute its own genus.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Absidia", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Achromobacter", PTG_Description = "denitrificans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Achromobacter", PTG_Description = "spanus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Achromobacter", PTG_Description = "species" });
            // Multi-word descriptions are kept whole. xylosoxidans denitrificans is compared as
            // one string, so it does not match the earlier denitrificans row. It becomes its own
            // entry with code XYLOSOXIDANS DENITRIFICANS, space included.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Achromobacter", PTG_Description = "xylosoxidans denitrificans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Achromobacter", PTG_Description = "xylosoxidans xylosoxidans" });
            // The Acinetobacter block adds one genus entry from this row. Each of its eleven
            // descriptions is new at this point, so each becomes a species entry.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Acinetobacter", PTG_Description = "baumannii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Acinetobacter", PTG_Description = "calcoaceticus" });
            // Introduces haemolyticus. The later Haemophilus haemolyticus row matches this text
            // and is dropped from the species list. The surviving entry records no genus at all.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Acinetobacter", PTG_Description = "haemolyticus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Acinetobacter", PTG_Description = "johnsonii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Acinetobacter", PTG_Description = "junii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Acinetobacter", PTG_Description = "lwoffii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Acinetobacter", PTG_Description = "nosocomialis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Acinetobacter", PTG_Description = "pittii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Acinetobacter", PTG_Description = "radioresistens" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Acinetobacter", PTG_Description = "schindleri" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Acinetobacter", PTG_Description = "ursingii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Acremonium", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Actinobacillus", PTG_Description = "actinomycetemcomitans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Actinobacillus", PTG_Description = "schaalii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Actinobacillus", PTG_Description = "species" }); 
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Actinomyces", PTG_Description = "dentalis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Actinomyces", PTG_Description = "europeus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Actinomyces", PTG_Description = "israeli" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Actinomyces", PTG_Description = "meyeri" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Actinomyces", PTG_Description = "naeslundii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Actinomyces", PTG_Description = "neuii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Actinomyces", PTG_Description = "odontolyticus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Actinomyces", PTG_Description = "oris" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Actinomyces", PTG_Description = "radicidentis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Actinomyces", PTG_Description = "radingae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Actinomyces", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Actinomyces", PTG_Description = "turicensis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Actinomyces", PTG_Description = "urogenitalis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Actinomyces", PTG_Description = "viscosus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Aerococcus", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Aerococcus", PTG_Description = "urinae" });
            // viridans here and viridans group under Streptococci, further down are different
            // strings. Both survive as separate species entries, with codes VIRIDANS and VIRIDANS
            // GROUP.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Aerococcus", PTG_Description = "viridans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Aeromonas", PTG_Description = "caviae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Aeromonas", PTG_Description = "hydrophila" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Aeromonas", PTG_Description = "salmonicid" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Aeromonas", PTG_Description = "sobria" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Aeromonas", PTG_Description = "species" });
            // veronii first appears here. The Pseudomonas veronii row further down is skipped by
            // the species check.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Aeromonas", PTG_Description = "veronii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Agrobacterium", PTG_Description = "species" });
            // faecalis is added here under Alcaligenes. Enterococcus faecalis later finds the text
            // already present and adds no species entry.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Alcaligenes", PTG_Description = "faecalis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Alcaligenes", PTG_Description = "species" });
            // First ssp. row, so the placeholder becomes one entry with code SSP. The Anaerococcus
            // and Cupriavidus ssp. rows match it and add nothing to the species list.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Alistipes", PTG_Description = "ssp." });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Alloiococcus", PTG_Description = "otitis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Alternaria", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Anaerococcus", PTG_Description = "hydrogenalis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Anaerococcus", PTG_Description = "ssp." });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Arcanobacterium", PTG_Description = "bernardiae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Arcanobacterium", PTG_Description = "haemolyticum" }); 
            // Introduces pyogenes. The Bacteroides pyogenes and Streptococcus pyogenes rows below
            // repeat the exact text and are skipped.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Arcanobacterium", PTG_Description = "pyogenes" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Arcobacter", PTG_Description = "butzleri" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Arthrobacterium", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Aspergillus", PTG_Description = "flavus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Aspergillus", PTG_Description = "fumigatus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Aspergillus", PTG_Description = "hollandicus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Aspergillus", PTG_Description = "nidulans" });
            // niger is added here. Peptococcus niger later is skipped by the species check.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Aspergillus", PTG_Description = "niger" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Aspergillus", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Aspergillus", PTG_Description = "terreus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Aspergillus", PTG_Description = "versicolor" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Atopobium", PTG_Description = "parvulum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Atopobium", PTG_Description = "rimae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Atopobium", PTG_Description = "vaginae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Aureobasidium", PTG_Description = "pullulans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Aureobasidium", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacillus", PTG_Description = "cereus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacillus", PTG_Description = "circulans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacillus", PTG_Description = "licheniformis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacillus", PTG_Description = "megaterium" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacillus", PTG_Description = "mycoides" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacillus", PTG_Description = "polymyxa" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacillus", PTG_Description = "pumilus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacillus", PTG_Description = "simplex" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacillus", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacillus", PTG_Description = "sphaericus" });
            // Subtilis keeps its capital letter in PTG_Description. ToUpper turns the code into
            // SUBTILIS, so it sorts among the other codes exactly as a lower-case spelling would.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacillus", PTG_Description = "Subtilis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacillus", PTG_Description = "thuringiensis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacteroides", PTG_Description = "caccae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacteroides", PTG_Description = "distasonis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacteroides", PTG_Description = "fragilis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacteroides", PTG_Description = "intestinalis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacteroides", PTG_Description = "merdae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacteroides", PTG_Description = "nordii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacteroides", PTG_Description = "ovatus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacteroides", PTG_Description = "pyogenes" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacteroides", PTG_Description = "salyersiae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacteroides", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacteroides", PTG_Description = "stercoris" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacteroides", PTG_Description = "thetaiotaomicron" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacteroides", PTG_Description = "uniformis" });
            // ureolyticus first appears under Bacteroides. The Campylobacter ureolyticus row
            // repeats the text and is skipped.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacteroides", PTG_Description = "ureolyticus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bacteroides", PTG_Description = "vulgatus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Beauveria", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bergeyella", PTG_Description = "zoohelcum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bifidobacterium", PTG_Description = "adolescentis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bifidobacterium", PTG_Description = "bifidum" });
            // breve is added from this row. Flavobacterium breve later is a repeat and adds no
            // species entry.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bifidobacterium", PTG_Description = "breve" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bifidobacterium", PTG_Description = "species" });
            // avium enters the species list here. The Enterococcus and Mycobacterium avium rows
            // are later repeats and add nothing to it.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bordetella", PTG_Description = "avium" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bordetella", PTG_Description = "bronchiseptica" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bordetella", PTG_Description = "hinzii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bordetella", PTG_Description = "petrii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bordetella", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Bordetella", PTG_Description = "trematum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Brevibacillus", PTG_Description = "formosus" });
            // casei first appears under Brevibacterium, and Lactobacillus casei later is a repeat.
            // The species entry keeps only the description, so it carries no record of either
            // genus.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Brevibacterium", PTG_Description = "casei" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Brevibacterium", PTG_Description = "celere" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Brevibacterium", PTG_Description = "diminuta" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Brevibacterium", PTG_Description = "linens" });
            // sanguinis is added here. The Gemella sanguinis and Streptococcus sanguinis rows
            // repeat it and are skipped.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Brevibacterium", PTG_Description = "sanguinis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Brevibacterium", PTG_Description = "species" });
            // subspecies is compared as a whole string, so it is not taken for the species
            // placeholder. It gets its own SUBSPECIES entry.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Brevibacterium", PTG_Description = "subspecies" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Brevundimonas", PTG_Description = "vesicularis" });
            // Rows need not be alphabetical within a genus. Listing species before melitensis
            // changes nothing in the output, because both lists are sorted by code before
            // rendering. In any case, species was already recorded at the Absidia row.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Brucella", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Brucella", PTG_Description = "melitensis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Burkholderia", PTG_Description = "cenocepacia" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Burkholderia", PTG_Description = "cepacia" });
            // cepacia Komplex differs from cepacia, so it adds an entry with code CEPACIA KOMPLEX.
            // The space and the second word stay in both members.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Burkholderia", PTG_Description = "cepacia Komplex" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Burkholderia", PTG_Description = "gladioli" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Burkholderia", PTG_Description = "multivorans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Burkholderia", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Burkholderia", PTG_Description = "stabilis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Burkholderia", PTG_Description = "vietnamiensis" });
            // coli first appears here under Campylobacter. The Escherichia coli row later is a
            // repeat as far as the species list is concerned.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Campylobacter", PTG_Description = "coli" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Campylobacter", PTG_Description = "concisus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Campylobacter", PTG_Description = "curvus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Campylobacter", PTG_Description = "fetus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Campylobacter", PTG_Description = "jejuni" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Campylobacter", PTG_Description = "lari" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Campylobacter", PTG_Description = "rectus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Campylobacter", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Campylobacter", PTG_Description = "sputorum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Campylobacter", PTG_Description = "ureolyticus" });
            // The Candida block adds one genus entry. None of its 28 descriptions appeared on an
            // earlier row, so it also adds 28 species entries, one per row.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "albicans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "catenulata" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "colliculosa" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "dubliniensis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "famata" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "glabrata" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "guilliermondii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "haemulonii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "holmii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "inconspicua" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "kefyr" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "krusei" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "lambica" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "lipolytica" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "lusitaniae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "magnoliae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "nivariensis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "norvegensis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "orthopsilosis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "palmioleophila" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "parapsilosis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "pararugosa" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "pulcherrima" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "rugosa" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "sphaerica" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "tropicalis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "utilis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Candida", PTG_Description = "valida" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Capnocytophaga", PTG_Description = "canimorsus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Capnocytophaga", PTG_Description = "gingivalis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Capnocytophaga", PTG_Description = "ochracea" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Capnocytophaga", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Capnocytophaga", PTG_Description = "sputigena" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Cedecea", PTG_Description = "davisae" });
            // pneumoniae is introduced under Chlamydia, and the Klebsiella and Streptococcus
            // pneumoniae rows later repeat it. pneumoniae species pneumomiae under Klebsiella is a
            // different string and stays as its own entry.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Chlamydia", PTG_Description = "pneumoniae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Chlamydia", PTG_Description = "trachomatis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Chryseobacterium", PTG_Description = "gleum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Chryseobacterium", PTG_Description = "indologenes" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Chryseobacterium", PTG_Description = "species" });
            // luteola first appears here. The Pseudomonas luteola row later adds nothing to the
            // species list.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Chryseomonas", PTG_Description = "luteola" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Citrobacter", PTG_Description = "amalonaticus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Citrobacter", PTG_Description = "braakii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Citrobacter", PTG_Description = "diversus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Citrobacter", PTG_Description = "farmeri" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Citrobacter", PTG_Description = "freundii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Citrobacter", PTG_Description = "koseri" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Citrobacter", PTG_Description = "sedlakii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Citrobacter", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Citrobacter", PTG_Description = "youngae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Cladosporium", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "barati" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "bifermentans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "butyricum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "cadaveris" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "celerecrescens" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "clostridioforme" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "cochlearium" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "difficile" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "glycolicum" }); 
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "hastiforme" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "hathewayi" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "innocuum" });
            // The comparison is case-sensitive, so Limosum here and limosum under Eubacterium are
            // both kept, and both get the code LIMOSUM. OrderBy is a stable sort, so this row,
            // added first, stays ahead of the lower-case one in the sorted species list.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "Limosum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "paraputrificum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "perfringens" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "ramosum" });
            // septicum enters here. Mycobacterium septicum later is a repeat.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "septicum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "sordellii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "sphenoides" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "sporogenes" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "sporosphaeroides" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "symbiosum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Clostridium", PTG_Description = "tertium" });
            // Coagulase-negative becomes genus code COAGULASE-NEGATIVE, hyphen kept. staphylocci
            // is a new description and gets its own species entry.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Coagulase-negative", PTG_Description = "staphylocci" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Collinsella", PTG_Description = "aerofaciens" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Comamonas", PTG_Description = "acidovorans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Comamonas", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Comamonas", PTG_Description = "testosteroni" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "accolens" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "afermentans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "amycolatum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "argentoratense" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "aurimucosum" });
            // bovis is added here. The Mycobacterium bovis and Streptococcus bovis rows repeat it.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "bovis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "chromhidrosis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "confusum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "coyleae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "diphteriae" });
            // diphteriae mitis differs from both diphteriae and mitis, so it is a separate entry.
            // Streptococcus mitis later still adds MITIS, because no earlier row had exactly that
            // text.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "diphteriae mitis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "glucuronolyticum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "jeikeium" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "kroppenstedtii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "macginleyi" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "minutissimum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "muci" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "propinquum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "pseudodiphtheriticum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "riegelii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "simulans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "singulare" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "striatum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "tuberculostea" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "urealyticum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Corynebacterium", PTG_Description = "xerosis" });
            // sakazakii first appears under Cronobacter. The Enterobacter sakazakii row is later
            // skipped by the species check.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Cronobacter", PTG_Description = "sakazakii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Cryptococcus", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Cryptococcus", PTG_Description = "neoformans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Cryptosporidium", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Cupriavidus", PTG_Description = "necator" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Cupriavidus", PTG_Description = "pauculus" });
            // ssp. already exists from the Alistipes row, so this row adds nothing to the species
            // list. The genus CUPRIAVIDUS was registered two rows above.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Cupriavidus", PTG_Description = "ssp." });
            // hominis is introduced here. The Facklamia, Mycoplasma and Staphylococcus hominis
            // rows all repeat it.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Dermabacter", PTG_Description = "hominis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Dermacoccus", PTG_Description = "nishino" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Dialister", PTG_Description = "micraerophilus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Dialister", PTG_Description = "pneumosintes" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Dietzia", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Dysgonomonas", PTG_Description = "gadei" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Eikenella", PTG_Description = "corrodens" });
            // brevis first appears under Empedobacter. Lactobacillus brevis later is skipped.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Empedobacter", PTG_Description = "brevis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterobacter", PTG_Description = "aerogenes" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterobacter", PTG_Description = "amnigenus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterobacter", PTG_Description = "asburiae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterobacter", PTG_Description = "cancerogenus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterobacter", PTG_Description = "cloacae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterobacter", PTG_Description = "gergoviae" });
            // intermedius enters here. The Staphylococcus and Streptococcus intermedius rows later
            // repeat it.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterobacter", PTG_Description = "intermedius" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterobacter", PTG_Description = "kobei" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterobacter", PTG_Description = "ludwigii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterobacter", PTG_Description = "sakazakii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterobacter", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterobius", PTG_Description = "vermicularis" });
            // avium was already added from Bordetella, so this row contributes only the new genus
            // ENTEROCOCCUS.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterococcus", PTG_Description = "avium" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterococcus", PTG_Description = "casseliflavus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterococcus", PTG_Description = "durans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterococcus", PTG_Description = "faecalis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterococcus", PTG_Description = "faecium" });
            // gallinarum is added here with code GALLINARUM. Staphylococcus Gallinarum later
            // differs only in case, so it is kept as well and shares the same code. After the
            // stable sort, this earlier entry comes first.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterococcus", PTG_Description = "gallinarum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterococcus", PTG_Description = "hirae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterococcus", PTG_Description = "malodoratus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterococcus", PTG_Description = "mundtii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterococcus", PTG_Description = "pseudoavium" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterococcus", PTG_Description = "raffinosus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Enterococcus", PTG_Description = "thailandicus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Erwinia", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Erysipelothrix", PTG_Description = "rhusiopathiae" });
            // coli matches the Campylobacter row, so only the genus ESCHERICHIA is new here.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Escherichia", PTG_Description = "coli" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Escherichia", PTG_Description = "fergusonii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Escherichia", PTG_Description = "hermannii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Escherichia", PTG_Description = "vulneris" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Eubacterium", PTG_Description = "lentum" }); 
            // limosum in lower case does not equal Limosum from the Clostridium rows. It becomes a
            // second entry with the same code LIMOSUM.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Eubacterium", PTG_Description = "limosum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Eubacterium", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Ewingella", PTG_Description = "americana" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Exophiala", PTG_Description = "dermatitidis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Exophiala", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Facklamia", PTG_Description = "hominis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Finegoldia", PTG_Description = "magna" });
            // oryzihabitans is added here. Pseudomonas oryzihabitans later is a repeat.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Flavimonas", PTG_Description = "oryzihabitans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Flavobacterium", PTG_Description = "breve" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Flavobacterium", PTG_Description = "indologenes" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Flavobacterium", PTG_Description = "meningosepticum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Flavobacterium", PTG_Description = "odoratum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Flavobacterium", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Francisella", PTG_Description = "tularensis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Fusarium", PTG_Description = "oxysporum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Fusarium", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Fusobacterium", PTG_Description = "mortiferum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Fusobacterium", PTG_Description = "necrophorum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Fusobacterium", PTG_Description = "nucleatum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Fusobacterium", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Fusobacterium", PTG_Description = "varium" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Gardnerella", PTG_Description = "vaginalis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Gemella", PTG_Description = "bergeri" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Gemella", PTG_Description = "haemolysans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Gemella", PTG_Description = "morbillorum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Gemella", PTG_Description = "sanguinis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Gemella", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Geosmithia", PTG_Description = "argillacea" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Geotrichum", PTG_Description = "candidum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Geotrichum", PTG_Description = "capitatum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Geotrichum", PTG_Description = "silvicola" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Geotrichum", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Giardia", PTG_Description = "lamblia" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Gordonia", PTG_Description = "species" });
            // Gramnegative is treated as a genus name and becomes code GRAMNEGATIVE. Diplokokken
            // keeps its capital in the description and gets code DIPLOKOKKEN.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Gramnegative", PTG_Description = "Diplokokken" });
            // adjacens already came from Abiotrophia, so this row adds only the genus
            // GRANULICATELLA. elegans on the next row is new.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Granulicatella", PTG_Description = "adjacens" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Granulicatella", PTG_Description = "elegans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Haemophilus", PTG_Description = "aphrophilus" });
            // haemolyticus matches the Acinetobacter row and is skipped. The genus HAEMOPHILUS was
            // already added by the aphrophilus row just above.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Haemophilus", PTG_Description = "haemolyticus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Haemophilus", PTG_Description = "influenzae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Haemophilus", PTG_Description = "parahaemolyticus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Haemophilus", PTG_Description = "parainfluenzae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Haemophilus", PTG_Description = "segnis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Haemophilus", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Hafnia", PTG_Description = "alvei" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Helcoccus", PTG_Description = "kunzii" });
            // The empty description adds nothing to the species list, but this row registers the
            // genus. pylori on the next row therefore only adds PYLORI.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Helicobacter", PTG_Description = "" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Helicobacter", PTG_Description = "pylori" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Kingella", PTG_Description = "kingae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Kingella", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Klebsiella", PTG_Description = "oxytoca" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Klebsiella", PTG_Description = "ozaenae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Klebsiella", PTG_Description = "planticola" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Klebsiella", PTG_Description = "pneumoniae" });
            // The whole string pneumoniae species pneumomiae is the key, so it does not collide
            // with plain pneumoniae. It is added with an upper-cased three-word code.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Klebsiella", PTG_Description = "pneumoniae species pneumomiae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Klebsiella", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Klebsiella", PTG_Description = "terrigena" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Kloeckera", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Kluyvera", PTG_Description = "ascorbata" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Kluyvera", PTG_Description = "cryocrescens" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Kluyvera", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Kocuria", PTG_Description = "kristinae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Kocuria", PTG_Description = "rosea" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Kocuria", PTG_Description = "varians" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactobacillus", PTG_Description = "acidophilus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactobacillus", PTG_Description = "brevis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactobacillus", PTG_Description = "casei" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactobacillus", PTG_Description = "catenaformis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactobacillus", PTG_Description = "crispatus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactobacillus", PTG_Description = "curvatus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactobacillus", PTG_Description = "fermentum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactobacillus", PTG_Description = "gasseri" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactobacillus", PTG_Description = "jensenii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactobacillus", PTG_Description = "lactis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactobacillus", PTG_Description = "murinus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactobacillus", PTG_Description = "paracasei" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactobacillus", PTG_Description = "plantarum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactobacillus", PTG_Description = "rhamnosus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactobacillus", PTG_Description = "sakei" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactobacillus", PTG_Description = "salivarius" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactobacillus", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactococcus", PTG_Description = "garvieae" });
            // lactis Species cremoris is stored as written, mixed case included, and coded LACTIS
            // SPECIES CREMORIS. It stays separate from both lactis and Leuconostoc cremoris.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactococcus", PTG_Description = "lactis Species cremoris" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactococcus", PTG_Description = "raffinolactis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Lactococcus", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Leclercia", PTG_Description = "adecarboxylata" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Leclercia", PTG_Description = "decarboxyl" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Legionella", PTG_Description = "longbeachae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Legionella", PTG_Description = "pneumophila" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Legionella", PTG_Description = "species" });
            // Leishmania has only this row, with an empty description. It therefore appears in the
            // genus list but adds nothing to the species list.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Leishmania", PTG_Description = "" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Leptospira", PTG_Description = "icterohaemorrhagiae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Leptotrichia", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Leuconostoc", PTG_Description = "citreum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Leuconostoc", PTG_Description = "cremoris" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Leuconostoc", PTG_Description = "lactis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Leuconostoc", PTG_Description = "mesenteroides" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Leuconostoc", PTG_Description = "pseudomesenteroides" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Leuconostoc", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Listeria", PTG_Description = "monocytogenes" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Listeria", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Malassezia", PTG_Description = "furfur" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Malassezia", PTG_Description = "pachydermatis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Microbacterium", PTG_Description = "foliorum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Microbacterium", PTG_Description = "paraoxydans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Microbacterium", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Micrococcus", PTG_Description = "luteus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Micrococcus", PTG_Description = "lylae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Micrococcus", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mobiluncus", PTG_Description = "curtisii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mobiluncus", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Moellerella", PTG_Description = "wisconsis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Moraxella", PTG_Description = "atlantae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Moraxella", PTG_Description = "canis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Moraxella", PTG_Description = "catarrhalis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Moraxella", PTG_Description = "lacunata" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Moraxella", PTG_Description = "nonliquefaciens" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Moraxella", PTG_Description = "osloensis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Moraxella", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Morganella", PTG_Description = "morganii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mucor", PTG_Description = "circinelloides" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mucor", PTG_Description = "species" });
            // abscessus first enters here. Nocardia abscessus later repeats it.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "abscessus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "africanum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "asiaticum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "avium" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "bovis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "chelonae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "chimaera" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "conceptionense" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "fortuitum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "gastri" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "gordonae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "heckeshornense" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "hodleri" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "intracellulare" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "kansasii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "lentiflavum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "malmoense" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "marinum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "massiliense" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "mucogenicum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "parascrofulaceum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "porcinum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "septicum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "simiae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "szulgai" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "tuberculosis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycobacterium", PTG_Description = "xenopi" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycoplasma", PTG_Description = "hominis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycoplasma", PTG_Description = "salivarium" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Mycoplasma", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Myroides", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Neisseria", PTG_Description = "cinerea" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Neisseria", PTG_Description = "elongata" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Neisseria", PTG_Description = "flavescens" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Neisseria", PTG_Description = "gonorrhoeae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Neisseria", PTG_Description = "lactamica" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Neisseria", PTG_Description = "meningitidis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Neisseria", PTG_Description = "mucosa" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Neisseria", PTG_Description = "perflava" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Neisseria", PTG_Description = "polysaccharea" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Neisseria", PTG_Description = "sicca" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Neisseria", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Neisseria", PTG_Description = "subflava" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Neisseria", PTG_Description = "zoodegmatis" });
            // abscessus matches the Mycobacterium row, so from this row only the genus NOCARDIA is
            // new.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Nocardia", PTG_Description = "abscessus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Nocardia", PTG_Description = "cyriacigeorgica" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Nocardia", PTG_Description = "farcinica" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Nocardia", PTG_Description = "otitidiscav" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Nocardia", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Ochrobactrum", PTG_Description = "anthropi" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Ochrobactrum", PTG_Description = "tritici" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Oerskovia", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Oligella", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Oligella", PTG_Description = "ureolytica" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Oligella", PTG_Description = "urethralis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Paecilomyces", PTG_Description = "lilacinus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Paecilomyces", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Paenibacillus", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pandoraea", PTG_Description = "apista" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pandoraea", PTG_Description = "pulmonicola" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pandoraea", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pantoea", PTG_Description = "agglomerans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pantoea", PTG_Description = "dispersa" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pantoea", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Paracoccus", PTG_Description = "yeeii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Parvimonas", PTG_Description = "micra" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pasteurella", PTG_Description = "aerogenes" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pasteurella", PTG_Description = "canis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pasteurella", PTG_Description = "dagmatis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pasteurella", PTG_Description = "multocida" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pasteurella", PTG_Description = "pneumotropica" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pasteurella", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pasteurella", PTG_Description = "stomatis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pediococcus", PTG_Description = "acidilactici" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pediococcus", PTG_Description = "pentosaceus" }); 
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Penicillium", PTG_Description = "chrysogenum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Penicillium", PTG_Description = "marneffei" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Penicillium", PTG_Description = "species" });
            // Peptococcaceae appears only here, with an empty description, giving genus entry
            // PEPTOCOCCACEAE and no species entry. Peptococcus below is a different genus string.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Peptococcaceae", PTG_Description = "" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Peptococcus", PTG_Description = "niger" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Peptococcus", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Peptoniphilus", PTG_Description = "asacchar" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Peptoniphilus", PTG_Description = "gorbachii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Peptostreptococcus", PTG_Description = "anaerobius" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Peptostreptococcus", PTG_Description = "indolicus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Peptostreptococcus", PTG_Description = "prevotii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Peptostreptococcus", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pichia", PTG_Description = "cactophila" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pichia", PTG_Description = "fabianii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pichia", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Plesiomonas", PTG_Description = "shigelloides" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Porphyromonas", PTG_Description = "gingivalis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Porphyromonas", PTG_Description = "species" });
            // The Prevotella descriptions from Bivia to Loescheii start with capitals. None
            // matches earlier text, so each is added as written, and their upper-cased codes sort
            // them among the lower-case names.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Prevotella", PTG_Description = "Bivia" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Prevotella", PTG_Description = "Buccae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Prevotella", PTG_Description = "Buccalis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Prevotella", PTG_Description = "Corporis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Prevotella", PTG_Description = "Denticola" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Prevotella", PTG_Description = "Disiens" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Prevotella", PTG_Description = "Intermedia" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Prevotella", PTG_Description = "Loescheii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Prevotella", PTG_Description = "melaninogenica" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Prevotella", PTG_Description = "oralis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Prevotella", PTG_Description = "pallens" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Prevotella", PTG_Description = "species" }); 
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Propionibacterium", PTG_Description = "acnes" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Propionibacterium", PTG_Description = "avidum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Propionibacterium", PTG_Description = "granulosum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Propionibacterium", PTG_Description = "propionicum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Proteus", PTG_Description = "mirabilis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Proteus", PTG_Description = "penneri" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Proteus", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Proteus", PTG_Description = "vulgaris" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Prototheca", PTG_Description = "wickerhamii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Providencia", PTG_Description = "alcalifaciens" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Providencia", PTG_Description = "rettgeri" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Providencia", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Providencia", PTG_Description = "stuartii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "aeruginosa" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "alcaligenes" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "chlororaphis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "chronic" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "fluorescens" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "fulva" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "japonica" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "jessenii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "kilonensis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "koreensis" });
            // luteola was already added from Chryseomonas, so this row changes nothing in the
            // species list.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "luteola" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "mendocina" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "monteilii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "oleovorans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "oryzihabitans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "plecoglossicida" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "pseudoalcaligenes" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "putida" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "stutzeri" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Pseudomonas", PTG_Description = "veronii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Rahnella", PTG_Description = "aquatilis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Ralstonia", PTG_Description = "insidiosa" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Ralstonia", PTG_Description = "mannitolilytic" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Ralstonia", PTG_Description = "paucula" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Ralstonia", PTG_Description = "pickettii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Raoultella", PTG_Description = "ornithinolytica" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Raoultella", PTG_Description = "planticola" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Rhizobium", PTG_Description = "radiobacter" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Rhizobium", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Rhizopus", PTG_Description = "microsporus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Rhizopus", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Rhodococcus", PTG_Description = "equi" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Rhodococcus", PTG_Description = "erythropolis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Rhodococcus", PTG_Description = "rhodochrous" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Rhodococcus", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Rhodotorula", PTG_Description = "mucilaginosa" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Rhodotorula", PTG_Description = "species" });
            // Rickettsia has an empty description here, so this row only adds the genus. conorii
            // on the next row supplies the species entry.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Rickettsia", PTG_Description = "" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Rickettsia", PTG_Description = "conorii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Robinsoniella", PTG_Description = "peoriensis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Roseomonas", PTG_Description = "mucosa" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Rothia", PTG_Description = "dentocariosa" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Rothia", PTG_Description = "mucilaginosa" });
            // Spezies is a different string from species, so it gets its own entry with code
            // SPEZIES. It sorts after SPECIES because C precedes Z.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Rothia", PTG_Description = "Spezies" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Ruminococcus", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Saccharomyces", PTG_Description = "cerevisiae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Saccharomyces", PTG_Description = "species" });
            // Salmonella enters the genus list from this empty-description row. The serovar names
            // that follow, capitalized or not, are each new strings and are added with upper-cased
            // codes.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Salmonella", PTG_Description = "" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Salmonella", PTG_Description = "Abony" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Salmonella", PTG_Description = "Agona" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Salmonella", PTG_Description = "bovismorbifican" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Salmonella", PTG_Description = "derby" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Salmonella", PTG_Description = "Enterica" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Salmonella", PTG_Description = "Enteritidis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Salmonella", PTG_Description = "Haifa" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Salmonella", PTG_Description = "Kentucky" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Salmonella", PTG_Description = "Montevideo" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Salmonella", PTG_Description = "Ohio" });
            // Paratyphi A and Paratyphi B differ only in their last letter and are kept as two
            // entries, PARATYPHI A and PARATYPHI B.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Salmonella", PTG_Description = "Paratyphi A" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Salmonella", PTG_Description = "Paratyphi B" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Salmonella", PTG_Description = "Saintpaul" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Salmonella", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Salmonella", PTG_Description = "stanley" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Salmonella", PTG_Description = "Typhi" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Salmonella", PTG_Description = "Typhimurium" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Salmonella", PTG_Description = "Virchow" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Scedosporium", PTG_Description = "apiosperm" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Scedosporium", PTG_Description = "prolifica" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Scedosporium", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Schizophyllum", PTG_Description = "commune" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Scopulariopsis", PTG_Description = "brevicaulis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Serratia", PTG_Description = "ficaria" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Serratia", PTG_Description = "fonticola" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Serratia", PTG_Description = "grimesii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Serratia", PTG_Description = "liquefaciens" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Serratia", PTG_Description = "marcescens" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Serratia", PTG_Description = "odorifera" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Serratia", PTG_Description = "plymuthica" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Serratia", PTG_Description = "proteamaculans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Serratia", PTG_Description = "rubidaea" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Serratia", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Shewanella", PTG_Description = "algae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Shewanella", PTG_Description = "putrefaciens" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Shigella", PTG_Description = "flexneri" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Shigella", PTG_Description = "sonnei" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Slackia", PTG_Description = "exigua" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Solobacterium", PTG_Description = "moorei" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Sphingobacterium", PTG_Description = "multivorum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Sphingobacterium", PTG_Description = "paucimobilis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Sphingobacterium", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Sphingobacterium", PTG_Description = "spiritivorum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Sphingobacterium", PTG_Description = "thalpophilum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Sphingomonas", PTG_Description = "species" });
            // The Staphylococcus genus is registered from this first row. Any later Staphylococcus
            // row, including the one at the very end of the table, only adds descriptions not seen
            // before.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "arlettae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "aureus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "auricularis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "Caprae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "chromogenes" });
            // Cohnii and cohnii on the next row differ only in case, and the == check tells them
            // apart. Both are stored, both get code COHNII, and this one comes first after the
            // stable sort.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "Cohnii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "cohnii" });
            // cohnii Species urealy is another whole-string key, distinct from both cohnii rows.
            // Its code is COHNII SPECIES UREALY.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "cohnii Species urealy" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "condimenti" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "Equorum" });
            // Gallinarum repeats Enterococcus gallinarum apart from case, so it is added as a
            // second entry with code GALLINARUM.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "Gallinarum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "hominis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "intermedius" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "kloosii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "lentus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "lugdunensis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "lutrae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "pasteuri" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "pettenkoferi" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "pseudintermedius" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "saccharolyticus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "saprophyticus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "schleiferi" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "sciuri" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "simulans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "warneri" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "xylosus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Stenotrophomonas", PTG_Description = "maltophilia" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Stephanoascus", PTG_Description = "ciferrii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Stomatococcus", PTG_Description = "mucilaginosus" });
            // Streptococci, with its trailing comma is a genus string of its own. It adds code
            // STREPTOCOCCI, alongside STREPTOCOCCUS. viridans group is a new two-word description.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococci,", PTG_Description = "viridans group" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "agalactiae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "alactolyticus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "anginosus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "bovis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "canis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "constellatus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "cristatus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "dysgalactiae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "dysgalactiae equisimilis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "equi species equi" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "equi species zooepidemicus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "equinus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "equisimilis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "gallolyticus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "gordonii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "infantarius" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "intermedius" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "mitis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "mutans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "parasanguinis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "pasteurianus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "pluranimalium" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "pneumoniae" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "pseudopneumoniae" });
            // pyogenes already came from Arcanobacterium, and STREPTOCOCCUS was added at the
            // agalactiae row, so this row adds nothing to either list.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "pyogenes" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "salivarius" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "sanguinis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "sobrinus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "thermophilus" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "thoraltensis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "uberis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "urinalis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptococcus", PTG_Description = "vestibularis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Streptomyces", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Taenia", PTG_Description = "species" });
            // Toxoplasma gets its genus from this empty-description row. neu on the next row is
            // added as NEU.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Toxoplasma", PTG_Description = "" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Toxoplasma", PTG_Description = "neu" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Trichoderma", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Trichophyton", PTG_Description = "asahii" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Trichophyton", PTG_Description = "inkin" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Trichophyton", PTG_Description = "mucoides" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Trichophyton", PTG_Description = "rubrum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Trichophyton", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Trichophyton", PTG_Description = "tonsurans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Trichosporon", PTG_Description = "mycotoxinivorans" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Tropheryma", PTG_Description = "whippelei" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Tsukamurella", PTG_Description = "pulmonis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Turicella", PTG_Description = "otitidis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Turicibacter", PTG_Description = "sanguin" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Ureaplasma", PTG_Description = "urealyticum" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Vagococcus", PTG_Description = "fluvialis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Varibaculum", PTG_Description = "cambriense" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Veillonella", PTG_Description = "parvula" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Veillonella", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Weeksella", PTG_Description = "species" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Weissella", PTG_Description = "cibaria" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Weissella", PTG_Description = "viridescens" });
            // Yersinia is registered from this empty row. enterocolitica and pseudotuberculosis
            // follow as new species entries.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Yersinia", PTG_Description = "" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Yersinia", PTG_Description = "enterocolitica" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Yersinia", PTG_Description = "pseudotuberculosis" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Yokenella", PTG_Description = "regensburgei" });
            // Zygornytetes appears only with an empty description, so it lands in the genus list
            // alone, as ZYGORNYTETES.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Zygornytetes", PTG_Description = "" });
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Zygosaccharomyces", PTG_Description = "bailii" });
            // Last row, out of alphabetical place. The genus check finds Staphylococcus already
            // present, while epidermidis is new. The sort by code later files it among the E
            // entries, so its position here has no effect on the output.
            lst_SpeciesComplete.Add(new SpeciesStruct() { PTG_Code = "Staphylococcus", PTG_Description = "epidermidis" });

            // Receives one SpeciesStruct per distinct description text, with PTG_Description as
            // written and PTG_Code upper-cased. No genus is kept, so a shared name such as
            // pyogenes yields one entry however many genera use it.
            List<SpeciesStruct> lst_AllPathogen_PlusSpecies = new List<SpeciesStruct>();
            // Receives one GenusStruct per distinct genus spelling. PTG_Description holds the name
            // as written and PTG_Code its upper-case form, for example Abiotrophia and
            // ABIOTROPHIA.
            List<GenusStruct> lst_AllPathogen = new List<GenusStruct>();

            //add Genus (PTG_Code) and Species (PTG_Description) to 2 seperate List's
            foreach (SpeciesStruct v in lst_SpeciesComplete)
            {
                // The duplicate test compares the stored PTG_Description, which holds the raw
                // name, against the incoming raw PTG_Code, so matching is exact and
                // case-sensitive. The Where/Any scan walks the whole list built so far for every
                // row. ToUpper without arguments follows the current culture, so codes can differ
                // under a culture with special casing for i, such as Turkish.
                if (!string.IsNullOrEmpty(v.PTG_Code))
                    if (!lst_AllPathogen.Where(r => r.PTG_Description == v.PTG_Code).Any())
                        lst_AllPathogen.Add(new GenusStruct() { PTG_Description = v.PTG_Code, PTG_Code = v.PTG_Code.ToUpper() });

                // Runs for every row independently of the genus branch, so a row can add to one
                // list, both, or neither. Null or empty descriptions are skipped, and the first
                // row with a given exact text wins, as when Absidia introduces species.
                if (!string.IsNullOrEmpty(v.PTG_Description))
                    if (!lst_AllPathogen_PlusSpecies.Where(x => x.PTG_Description == v.PTG_Description).Any())
                        lst_AllPathogen_PlusSpecies.Add(new SpeciesStruct() { PTG_Description = v.PTG_Description, PTG_Code = v.PTG_Description.ToUpper() });
            }
            // Collects the rendered statements as one string. Each concatenation builds a new
            // string, so the cost grows with the text already collected.
            string lst = string.Empty;
            // Sorts by the upper-case code using the default string comparer, which is
            // culture-sensitive. OrderBy is stable, so genus entries with equal codes would keep
            // their insertion order.
            foreach (GenusStruct v in lst_AllPathogen.OrderBy(e => e.PTG_Code) )
            {
                // Each genus becomes one line ending in a newline, for example lst.Add(new
                // GenusStruct() { PTG_Code = "ABIOTROPHIA", PTG_Description = "Abiotrophia" });.
                // Values are pasted between quote characters without escaping. The text therefore
                // reads as valid C# only while names contain no quote or backslash, which holds
                // for every row in the table.
                lst = lst + "lst.Add(new GenusStruct() { PTG_Code = \"" + v.PTG_Code + "\", PTG_Description = \"" + v.PTG_Description + "\" });\n";
            }

            // The string is emptied before the species pass, so the text built from here on holds
            // only SpeciesStruct lines.
            lst = string.Empty;
            // Follows the same ordering rule as the genus pass: sorted by upper-case code. Ties
            // such as the two COHNII, two GALLINARUM or two LIMOSUM entries keep the order in
            // which the table first produced them.
            foreach (SpeciesStruct v in lst_AllPathogen_PlusSpecies.OrderBy(x => x.PTG_Code))
            {
               // Each species becomes one statement line, for example lst.Add(new SpeciesStruct()
               // { PTG_Code = "SPECIES", PTG_Description = "species" });. The PTG_Code written
               // here is the upper-cased description, never a genus name.
               lst = lst + "lst.Add(new SpeciesStruct() { PTG_Code = \"" + v.PTG_Code + "\", PTG_Description = \"" + v.PTG_Description + "\" });\n";
            }
        }
    }
}
