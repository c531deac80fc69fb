-- Die Tabellen der IPOS-Datenbank eines Kunden (T-SQL für Microsoft SQL Server).

CREATE TABLE dbo.schluessel (
    schluessel_mandant int NOT NULL,
    schluessel_name varchar(20) NOT NULL,
    schluessel_wert int NOT NULL,
    PRIMARY KEY (schluessel_mandant, schluessel_name)
);

CREATE TABLE dbo.opti (
    opti_mandant int NOT NULL,
    opti_option int NOT NULL,
    opti_wert varchar(255) NULL,
    PRIMARY KEY (opti_mandant, opti_option)
);

CREATE TABLE dbo.spra (
    spra_spr varchar(10) NOT NULL PRIMARY KEY
);

CREATE TABLE dbo.ages (
    ages_mandant int NOT NULL,
    ages_geschlecht varchar(10) NOT NULL,
    ages_bez varchar(50) NULL,
    PRIMARY KEY (ages_mandant, ages_geschlecht)
);

CREATE TABLE dbo.trmk (
    trmk_mandant int NOT NULL,
    trmk_trademark varchar(20) NOT NULL,
    trmk_bez varchar(50) NOT NULL,
    trmk_editor smallint NULL,
    trmk_editdat datetime NULL,
    PRIMARY KEY (trmk_mandant, trmk_trademark)
);

CREATE TABLE dbo.lize (
    lize_module int NOT NULL
);

CREATE TABLE dbo.isvr (
    isvr_userid varchar(100) NOT NULL PRIMARY KEY,
    isvr_servername varchar(100) NOT NULL,
    isvr_datenbankname varchar(100) NOT NULL,
    isvr_haendlerid varchar(20) NULL
);

CREATE TABLE dbo.usvr (
    usvr_login varchar(100) NOT NULL,
    usvr_domainlogin varchar(100) NULL,
    usvr_haendlerid varchar(20) NULL,
    usvr_passwort varchar(100) NULL,
    PRIMARY KEY (usvr_login)
);

CREATE TABLE dbo.iszu (
    iszu_name varchar(50) NOT NULL,
    iszu_wert varchar(255) NULL,
    PRIMARY KEY (iszu_name)
);

CREATE TABLE dbo.benu (
    benu_userid smallint NOT NULL PRIMARY KEY,
    benu_name varchar(50) NULL,
    benu_domainlogin varchar(100) NULL,
    benu_sprache varchar(10) NULL,
    benu_email varchar(100) NULL,
    benu_login varchar(50) NULL,
    benu_telefon varchar(30) NULL,
    benu_passwort varchar(100) NULL,
    benu_recordtyp int NULL,
    benu_editor smallint NULL,
    benu_deldat datetime NULL,
    benu_deleditor smallint NULL
);

CREATE TABLE dbo.bero (
    bero_mandant int NOT NULL,
    bero_key_bero int NOT NULL,
    bero_bez varchar(50) NOT NULL,
    bero_darf_alles bit NOT NULL,
    bero_editor smallint NULL,
    bero_edidat datetime NULL,
    PRIMARY KEY (bero_mandant, bero_key_bero)
);

CREATE TABLE dbo.robe (
    robe_mandant int NOT NULL,
    robe_key_bero int NOT NULL,
    robe_userid smallint NOT NULL,
    PRIMARY KEY (robe_mandant, robe_key_bero, robe_userid)
);

CREATE TABLE dbo.fobe (
    fobe_mandant int NOT NULL,
    fobe_key_bero int NOT NULL,
    fobe_formular varchar(100) NOT NULL,
    fobe_editor smallint NULL,
    fobe_edidat datetime NULL,
    PRIMARY KEY (fobe_mandant, fobe_key_bero, fobe_formular)
);

CREATE TABLE dbo.sybe (
    sybe_mandant int NOT NULL,
    sybe_key_bero int NOT NULL,
    sybe_key_berechtigung varchar(100) NOT NULL,
    sybe_art int NOT NULL DEFAULT 0,
    sybe_editor smallint NULL,
    sybe_edidat datetime NULL,
    PRIMARY KEY (sybe_mandant, sybe_key_bero, sybe_key_berechtigung)
);

CREATE TABLE dbo.aube (
    aube_mandant int NOT NULL,
    aube_key_bero int NOT NULL,
    aube_auswertung varchar(100) NOT NULL,
    aube_editor smallint NULL,
    aube_edidat datetime NULL,
    PRIMARY KEY (aube_mandant, aube_key_bero, aube_auswertung)
);

CREATE TABLE dbo.mebe (
    mebe_mandant int NOT NULL,
    mebe_key_bero int NOT NULL,
    mebe_merkmal varchar(100) NOT NULL,
    mebe_editor smallint NULL,
    mebe_editdat datetime NULL,
    PRIMARY KEY (mebe_mandant, mebe_key_bero, mebe_merkmal)
);

CREATE TABLE dbo.agru (
    agru_mandant int NOT NULL,
    agru_key_agru int NOT NULL,
    agru_anr char(16) NULL,
    agru_warengrp char(6) NOT NULL,
    agru_key_lief int NOT NULL,
    agru_trademark char(3) NULL,
    agru_risiko char(3) NOT NULL DEFAULT '',
    agru_erlebnis char(3) NULL,
    agru_branche char(3) NULL,
    agru_key_saison smallint NOT NULL DEFAULT 0,
    agru_gg varchar(10) NULL,
    agru_edi_artikel bit NOT NULL DEFAULT 0,
    agru_manueller_artikel bit NOT NULL DEFAULT 0,
    agru_lianr varchar(30) NULL,
    agru_libez varchar(50) NULL,
    agru_ident varchar(30) NULL,
    agru_bemerkung varchar(100) NULL,
    agru_selviro_anr varchar(30) NULL,
    agru_hersteller_anr varchar(30) NULL,
    agru_editor smallint NULL,
    agru_editdat datetime NULL,
    agru_deldat datetime NULL,
    PRIMARY KEY (agru_mandant, agru_key_agru)
);

CREATE TABLE dbo.aaus (
    aaus_mandant int NOT NULL,
    aaus_key_agru int NOT NULL,
    aaus_key_aaus tinyint NOT NULL,
    aaus_farbe char(3) NOT NULL,
    aaus_form char(3) NULL,
    aaus_futter char(3) NULL,
    aaus_matr char(3) NULL,
    aaus_sohle char(3) NULL,
    aaus_weite char(3) NULL,
    aaus_absa char(3) NULL,
    aaus_lagerplatz char(3) NULL,
    aaus_vkpreis decimal(15, 2) NOT NULL DEFAULT 0,
    aaus_bild_name varchar(255) NULL,
    PRIMARY KEY (aaus_mandant, aaus_key_agru, aaus_key_aaus)
);

CREATE TABLE dbo.prlp (
    prlp_mandant int NOT NULL,
    prlp_key_prlp tinyint NOT NULL,
    prlp_preis decimal(15, 2) NOT NULL,
    PRIMARY KEY (prlp_mandant, prlp_key_prlp)
);

CREATE TABLE dbo.bkor (
    bkor_mandant int NOT NULL,
    bkor_key_agru int NOT NULL,
    bkor_key_aaus tinyint NOT NULL,
    bkor_budat datetime NOT NULL,
    bkor_key_prlp tinyint NOT NULL DEFAULT 0,
    bkor_anr char(16) NULL,
    bkor_libez char(30) NULL,
    bkor_lianr char(16) NULL,
    bkor_fedas char(6) NULL,
    bkor_warengrp char(6) NOT NULL,
    bkor_key_lief int NOT NULL,
    bkor_trademark char(3) NULL,
    bkor_risiko char(3) NOT NULL,
    bkor_erlebnis char(3) NULL,
    bkor_branche char(3) NULL,
    bkor_key_saison_agru smallint NOT NULL DEFAULT 0,
    bkor_farbe char(3) NOT NULL,
    bkor_form char(3) NULL,
    bkor_futter char(3) NULL,
    bkor_matr char(3) NULL,
    bkor_sohle char(3) NULL,
    bkor_weite char(3) NULL,
    bkor_absa char(3) NULL,
    bkor_lagerplatz char(3) NULL,
    bkor_key_fili int NOT NULL DEFAULT 0,
    bkor_menge int NOT NULL DEFAULT 0,
    bkor_dispo int NOT NULL DEFAULT 0,
    bkor_key_kund int NOT NULL DEFAULT 0,
    bkor_buchart tinyint NOT NULL DEFAULT 0,
    bkor_pos_ref tinyint NOT NULL DEFAULT 0,
    bkor_verkaeufer int NOT NULL DEFAULT 0
);

CREATE TABLE dbo.aean (
    aean_mandant int NOT NULL,
    aean_ean13 varchar(13) NOT NULL,
    aean_key_agru int NOT NULL,
    aean_key_aaus tinyint NOT NULL,
    aean_pos_ref tinyint NOT NULL,
    aean_key_lief int NULL,
    PRIMARY KEY (aean_mandant, aean_ean13)
);

CREATE TABLE dbo.aind (
    aind_mandant int NOT NULL,
    aind_code varchar(20) NOT NULL,
    aind_key_agru int NOT NULL,
    aind_key_aaus tinyint NOT NULL,
    aind_pos_ref tinyint NOT NULL,
    PRIMARY KEY (aind_mandant, aind_code)
);
CREATE TABLE dbo.abes (
    abes_mandant int NOT NULL,
    abes_key_agru int NOT NULL,
    abes_key_aaus tinyint NOT NULL,
    abes_pos_ref tinyint NOT NULL,
    abes_key_fili int NOT NULL,
    abes_bestand int NOT NULL DEFAULT 0,
    abes_umsatz int NOT NULL DEFAULT 0,
    abes_dispo int NOT NULL DEFAULT 0,
    PRIMARY KEY (abes_mandant, abes_key_agru, abes_key_aaus, abes_pos_ref, abes_key_fili)
);
CREATE TABLE dbo.grps (
    grps_mandant int NOT NULL,
    grps_gg varchar(10) NOT NULL,
    grps_pos_ref tinyint NOT NULL,
    grps_groesse varchar(10) NOT NULL,
    grps_druck varchar(10) NULL,
    PRIMARY KEY (grps_mandant, grps_gg, grps_pos_ref)
);

CREATE TABLE dbo.lief (
    lief_mandant int NOT NULL,
    lief_key_lief int NOT NULL,
    lief_lief decimal(10,0) NOT NULL DEFAULT 0,
    lief_kurz varchar(20) NULL,
    lief_bez varchar(50) NULL,
    lief_iln varchar(13) NULL,
    lief_key_lief_bevorzugt int NULL,
    lief_email_bestellung varchar(100) NULL,
    lief_email_retoure varchar(100) NULL,
    lief_deleditor smallint NULL,
    lief_deldat datetime NULL,
    PRIMARY KEY (lief_mandant, lief_key_lief)
);

CREATE TABLE dbo.aeig (
    aeig_mandant int NOT NULL,
    aeig_key_aeig int NOT NULL,
    aeig_key_aebe int NOT NULL,
    aeig_aeig varchar(10) NOT NULL,
    aeig_bez varchar(50) NULL,
    PRIMARY KEY (aeig_mandant, aeig_key_aeig)
);

CREATE TABLE dbo.aeza (
    aeza_mandant int NOT NULL,
    aeza_key_aebe int NOT NULL,
    aeza_key_aeig int NOT NULL,
    PRIMARY KEY (aeza_mandant, aeza_key_aebe, aeza_key_aeig)
);

CREATE TABLE dbo.akti (
    akti_mandant int NOT NULL,
    akti_aktion int NOT NULL,
    PRIMARY KEY (akti_mandant, akti_aktion)
);

CREATE TABLE dbo.arlt (
    arlt_mandant int NOT NULL,
    arlt_key_agru int NOT NULL,
    arlt_key_aaus tinyint NOT NULL,
    arlt_bez varchar(50) NULL,
    PRIMARY KEY (arlt_mandant, arlt_key_agru, arlt_key_aaus)
);

CREATE TABLE dbo.anla (
    anla_mandant int NOT NULL,
    anla_key_anla int NOT NULL,
    anla_anla varchar(10) NOT NULL,
    anla_bez varchar(50) NULL,
    anla_editor smallint NULL,
    anla_editdat datetime NULL,
    PRIMARY KEY (anla_mandant, anla_key_anla)
);

CREATE TABLE dbo.napl (
    napl_mandant int NOT NULL,
    napl_key_napl int NOT NULL,
    napl_napl varchar(10) NOT NULL,
    napl_bez varchar(50) NULL,
    napl_editor smallint NULL,
    napl_editdat datetime NULL,
    PRIMARY KEY (napl_mandant, napl_key_napl)
);

CREATE TABLE dbo.napr (
    napr_mandant int NOT NULL,
    napr_key_napr int NOT NULL,
    napr_napr varchar(10) NOT NULL,
    napr_bez varchar(50) NULL,
    napr_editor smallint NULL,
    napr_editdat datetime NULL,
    PRIMARY KEY (napr_mandant, napr_key_napr)
);

CREATE TABLE dbo.nave (
    nave_mandant int NOT NULL,
    nave_key_nave int NOT NULL,
    nave_nave varchar(10) NOT NULL,
    nave_bez varchar(50) NULL,
    nave_editor smallint NULL,
    nave_editdat datetime NULL,
    PRIMARY KEY (nave_mandant, nave_key_nave)
);

CREATE TABLE dbo.naen (
    naen_mandant int NOT NULL,
    naen_key_naen int NOT NULL,
    naen_naen varchar(10) NOT NULL,
    naen_bez varchar(50) NULL,
    naen_editor smallint NULL,
    naen_editdat datetime NULL,
    PRIMARY KEY (naen_mandant, naen_key_naen)
);

CREATE TABLE dbo.nama (
    nama_mandant int NOT NULL,
    nama_key_nama int NOT NULL,
    nama_nama varchar(10) NOT NULL,
    nama_bez varchar(50) NULL,
    nama_editor smallint NULL,
    nama_editdat datetime NULL,
    PRIMARY KEY (nama_mandant, nama_key_nama)
);

CREATE TABLE dbo.ofar (
    ofar_mandant int NOT NULL,
    ofar_key_ofar int NOT NULL,
    ofar_ofar varchar(10) NOT NULL,
    ofar_bez varchar(50) NULL,
    ofar_editor smallint NULL,
    ofar_editdat datetime NULL,
    PRIMARY KEY (ofar_mandant, ofar_key_ofar)
);

CREATE TABLE dbo.okat (
    okat_mandant int NOT NULL,
    okat_key_okat int NOT NULL,
    okat_okat varchar(10) NOT NULL,
    okat_bez varchar(50) NULL,
    okat_editor smallint NULL,
    okat_editdat datetime NULL,
    PRIMARY KEY (okat_mandant, okat_key_okat)
);

CREATE TABLE dbo.omat (
    omat_mandant int NOT NULL,
    omat_key_omat int NOT NULL,
    omat_omat varchar(10) NOT NULL,
    omat_bez varchar(50) NULL,
    omat_editor smallint NULL,
    omat_editdat datetime NULL,
    PRIMARY KEY (omat_mandant, omat_key_omat)
);

CREATE TABLE dbo.aebe (
    aebe_mandant int NOT NULL,
    aebe_key_aebe int NOT NULL,
    aebe_bez varchar(50) NULL,
    PRIMARY KEY (aebe_mandant, aebe_key_aebe)
);

CREATE TABLE dbo.aetg (
    aetg_mandant int NOT NULL,
    aetg_key_aetg int NOT NULL,
    aetg_bez varchar(50) NULL,
    PRIMARY KEY (aetg_mandant, aetg_key_aetg)
);

CREATE TABLE dbo.arau (
    arau_mandant int NOT NULL,
    arau_key_arau int NOT NULL,
    arau_bez varchar(50) NULL,
    PRIMARY KEY (arau_mandant, arau_key_arau)
);

CREATE TABLE dbo.anar (
    anar_mandant int NOT NULL,
    anar_key_anar int NOT NULL,
    anar_bez varchar(50) NULL,
    PRIMARY KEY (anar_mandant, anar_key_anar)
);

CREATE TABLE dbo.akzu (
    akzu_mandant int NOT NULL,
    akzu_key_akzu int NOT NULL,
    akzu_bez varchar(50) NULL,
    PRIMARY KEY (akzu_mandant, akzu_key_akzu)
);

CREATE TABLE dbo.aukt (
    aukt_mandant int NOT NULL,
    aukt_key_aukt int NOT NULL,
    aukt_bez varchar(50) NULL,
    PRIMARY KEY (aukt_mandant, aukt_key_aukt)
);

CREATE TABLE dbo.amko (
    amko_mandant int NOT NULL,
    amko_key_amko int NOT NULL,
    amko_bez varchar(50) NULL,
    PRIMARY KEY (amko_mandant, amko_key_amko)
);

CREATE TABLE dbo.prak (
    prak_mandant int NOT NULL,
    prak_key_prak int NOT NULL,
    prak_bez varchar(50) NULL,
    PRIMARY KEY (prak_mandant, prak_key_prak)
);

CREATE TABLE dbo.prap (
    prap_mandant int NOT NULL,
    prap_key_prap int NOT NULL,
    prap_bez varchar(50) NULL,
    PRIMARY KEY (prap_mandant, prap_key_prap)
);

-- In der Datenbank des Servers (wie dbo.isvr): der Pfad je Händler.
CREATE TABLE dbo.bril (
    bril_haendlerid varchar(20) NOT NULL PRIMARY KEY,
    bril_pfad varchar(255) NOT NULL,
    bril_datum datetime NOT NULL
);

CREATE TABLE dbo.farb (
    farb_mandant int NOT NULL,
    farb_farbe varchar(3) NOT NULL,
    farb_bez varchar(50) NULL,
    farb_editor smallint NULL,
    farb_editdat datetime NULL,
    PRIMARY KEY (farb_mandant, farb_farbe)
);

CREATE TABLE dbo.form (
    form_mandant int NOT NULL,
    form_form varchar(3) NOT NULL,
    form_bez varchar(50) NULL,
    form_editor smallint NULL,
    form_editdat datetime NULL,
    PRIMARY KEY (form_mandant, form_form)
);

CREATE TABLE dbo.futt (
    futt_mandant int NOT NULL,
    futt_futter varchar(3) NOT NULL,
    futt_bez varchar(50) NULL,
    futt_editor smallint NULL,
    futt_editdat datetime NULL,
    PRIMARY KEY (futt_mandant, futt_futter)
);

CREATE TABLE dbo.matr (
    matr_mandant int NOT NULL,
    matr_matr varchar(3) NOT NULL,
    matr_bez varchar(50) NULL,
    matr_editor smallint NULL,
    matr_editdat datetime NULL,
    PRIMARY KEY (matr_mandant, matr_matr)
);

CREATE TABLE dbo.lage (
    lage_mandant int NOT NULL,
    lage_lagerplatz varchar(3) NOT NULL,
    lage_bez varchar(50) NULL,
    lage_editor smallint NULL,
    lage_editdat datetime NULL,
    PRIMARY KEY (lage_mandant, lage_lagerplatz)
);

CREATE TABLE dbo.sohl (
    sohl_mandant int NOT NULL,
    sohl_sohle varchar(3) NOT NULL,
    sohl_bez varchar(50) NULL,
    sohl_editor smallint NULL,
    sohl_editdat datetime NULL,
    PRIMARY KEY (sohl_mandant, sohl_sohle)
);

CREATE TABLE dbo.weit (
    weit_mandant int NOT NULL,
    weit_weite varchar(3) NOT NULL,
    weit_bez varchar(50) NULL,
    weit_editor smallint NULL,
    weit_editdat datetime NULL,
    PRIMARY KEY (weit_mandant, weit_weite)
);

CREATE TABLE dbo.risi (
    risi_mandant int NOT NULL,
    risi_risiko varchar(3) NOT NULL,
    risi_bez varchar(50) NULL,
    risi_editor smallint NULL,
    risi_editdat datetime NULL,
    PRIMARY KEY (risi_mandant, risi_risiko)
);

CREATE TABLE dbo.erle (
    erle_mandant int NOT NULL,
    erle_erlebnis varchar(3) NOT NULL,
    erle_bez varchar(50) NULL,
    erle_editor smallint NULL,
    erle_editdat datetime NULL,
    PRIMARY KEY (erle_mandant, erle_erlebnis)
);

CREATE TABLE dbo.bran (
    bran_mandant int NOT NULL,
    bran_branche varchar(3) NOT NULL,
    bran_bez varchar(50) NULL,
    bran_editor smallint NULL,
    bran_editdat datetime NULL,
    PRIMARY KEY (bran_mandant, bran_branche)
);

CREATE TABLE dbo.absa (
    absa_mandant int NOT NULL,
    absa_absa varchar(3) NOT NULL,
    absa_bez varchar(50) NULL,
    absa_editor smallint NULL,
    absa_editdat datetime NULL,
    PRIMARY KEY (absa_mandant, absa_absa)
);

CREATE TABLE dbo.hoch (
    hoch_mandant int NOT NULL,
    hoch_key_hoch int NOT NULL,
    hoch_hoch varchar(3) NOT NULL,
    hoch_bez varchar(50) NULL,
    hoch_editor smallint NULL,
    hoch_editdat datetime NULL,
    PRIMARY KEY (hoch_mandant, hoch_key_hoch)
);

CREATE TABLE dbo.fkat (
    fkat_fkat char(1) NOT NULL,
    fkat_bez varchar(50) NULL,
    PRIMARY KEY (fkat_fkat)
);

CREATE TABLE dbo.ferl (
    ferl_fkat char(1) NOT NULL,
    ferl_ferl char(2) NOT NULL,
    ferl_bez varchar(50) NULL,
    PRIMARY KEY (ferl_fkat, ferl_ferl)
);

CREATE TABLE dbo.fhpt (
    fhpt_fkat char(1) NOT NULL,
    fhpt_ferl char(2) NOT NULL,
    fhpt_fhpt char(2) NOT NULL,
    fhpt_bez varchar(50) NULL,
    PRIMARY KEY (fhpt_fkat, fhpt_ferl, fhpt_fhpt)
);

CREATE TABLE dbo.funt (
    funt_fkat char(1) NOT NULL,
    funt_ferl char(2) NOT NULL,
    funt_fhpt char(2) NOT NULL,
    funt_funt char(1) NOT NULL,
    funt_bez varchar(50) NULL,
    PRIMARY KEY (funt_fkat, funt_ferl, funt_fhpt, funt_funt)
);

CREATE TABLE dbo.ftext (
    ftext_mandant int NOT NULL,
    ftext_fkat char(1) NOT NULL,
    ftext_ferl char(2) NOT NULL,
    ftext_fhpt char(2) NOT NULL,
    ftext_funt char(1) NOT NULL,
    ftext_bez varchar(255) NULL,
    PRIMARY KEY (ftext_mandant, ftext_fkat, ftext_ferl, ftext_fhpt, ftext_funt)
);

CREATE TABLE dbo.furn (
    furn_mandant int NOT NULL,
    furn_furn varchar(3) NOT NULL,
    furn_bez varchar(50) NULL,
    PRIMARY KEY (furn_mandant, furn_furn)
);

CREATE TABLE dbo.grga (
    grga_mandant int NOT NULL,
    grga_gg varchar(10) NOT NULL,
    grga_bez varchar(50) NULL,
    PRIMARY KEY (grga_mandant, grga_gg)
);

CREATE TABLE dbo.gebe (
    gebe_mandant int NOT NULL PRIMARY KEY,
    gebe_fedas bit NOT NULL DEFAULT 0,
    gebe_len_wgru tinyint NULL
);

CREATE TABLE dbo.jobs (
    jobs_mandant int NOT NULL,
    jobs_lfdnr int NOT NULL,
    jobs_datum datetime NOT NULL,
    PRIMARY KEY (jobs_mandant, jobs_lfdnr)
);

CREATE TABLE dbo.sais (
    sais_mandant int NOT NULL,
    sais_key_saison smallint NOT NULL,
    sais_saison tinyint NOT NULL,
    sais_aktiv bit NOT NULL DEFAULT 0,
    sais_bez varchar(50) NULL,
    PRIMARY KEY (sais_mandant, sais_key_saison)
);

CREATE TABLE dbo.wgru (
    wgru_mandant int NOT NULL,
    wgru_warengrp varchar(10) NOT NULL,
    wgru_bez varchar(50) NULL,
    wgru_kurz varchar(15) NULL,
    PRIMARY KEY (wgru_mandant, wgru_warengrp)
);

CREATE TABLE dbo.wass (
    wass_mandant int NOT NULL,
    wass_key_wass int NOT NULL,
    wass_wass varchar(3) NOT NULL,
    wass_bez varchar(50) NULL,
    wass_editor smallint NULL,
    wass_editdat datetime NULL,
    PRIMARY KEY (wass_mandant, wass_key_wass)
);

CREATE TABLE dbo.mans (
    mans_mandant int NOT NULL PRIMARY KEY,
    mans_land varchar(3) NULL,
    mans_spr varchar(10) NULL,
    mans_hauswaer varchar(3) NULL,
    mans_gwv_betrag decimal(9, 2) NULL,
    mans_gwv_rabatt_prozent decimal(5, 2) NULL,
    mans_gwv_rabatt_reduziert_prozent decimal(5, 2) NULL,
    mans_gwv_redgru varchar(3) NULL
);

CREATE TABLE dbo.land (
    land_mandant int NOT NULL,
    land_land varchar(3) NOT NULL,
    land_landnr int NOT NULL DEFAULT 0,
    land_iso char(2) NULL,
    land_spr varchar(10) NULL,
    land_typ tinyint NOT NULL DEFAULT 0,
    PRIMARY KEY (land_mandant, land_land)
);

CREATE TABLE dbo.adre (
    adre_mandant int NOT NULL,
    adre_key_adre int NULL,
    adre_typ tinyint NULL,
    adre_ansart smallint NULL,
    adre_firma varchar(50) NULL,
    adre_name1 varchar(50) NULL,
    adre_name2 varchar(50) NULL,
    adre_land varchar(3) NULL,
    adre_plz varchar(10) NULL,
    adre_ort varchar(50) NULL,
    adre_strasse varchar(50) NULL,
    adre_email varchar(100) NULL,
    adre_pofa varchar(20) NULL
);

GO
CREATE TRIGGER dbo.land_td ON dbo.land FOR DELETE AS
IF EXISTS (SELECT 1 FROM dbo.adre JOIN deleted ON adre_mandant = land_mandant AND adre_land = land_land)
BEGIN
    RAISERROR ('Cannot DELETE land because adre exists', 16, 1);
    ROLLBACK TRANSACTION;
END
GO

CREATE TABLE dbo.mwkz (
    mwkz_mandant int NOT NULL,
    mwkz_key_mwkz smallint NOT NULL,
    mwkz_typ smallint NOT NULL DEFAULT 0,
    PRIMARY KEY (mwkz_mandant, mwkz_key_mwkz)
);

CREATE TABLE dbo.mwst (
    mwst_mandant int NOT NULL,
    mwst_land varchar(3) NOT NULL,
    mwst_key_mwkz smallint NOT NULL,
    PRIMARY KEY (mwst_mandant, mwst_land, mwst_key_mwkz)
);

CREATE TABLE dbo.lfkn (
    lfkn_mandant int NOT NULL,
    lfkn_key_lief int NOT NULL,
    lfkn_key_fili smallint NOT NULL,
    PRIMARY KEY (lfkn_mandant, lfkn_key_lief, lfkn_key_fili)
);

CREATE TABLE dbo.lkor (
    lkor_mandant int NOT NULL,
    lkor_key_kund int NOT NULL,
    lkor_key_fili smallint NOT NULL DEFAULT 0,
    lkor_referenz varchar(50) NULL,
    lkor_menge decimal(9, 2) NOT NULL DEFAULT 0,
    lkor_punkte decimal(11, 2) NOT NULL DEFAULT 0,
    lkor_punkte_unger decimal(11, 4) NOT NULL DEFAULT 0,
    lkor_buchart tinyint NOT NULL,
    lkor_budat datetime NOT NULL,
    lkor_check_nummer int NULL,
    lkor_lexp tinyint NOT NULL DEFAULT 0,
    lkor_vk_wert decimal(11, 2) NOT NULL DEFAULT 0,
    lkor_ausz_unger decimal(11, 4) NOT NULL DEFAULT 0,
    lkor_ausz decimal(11, 2) NOT NULL DEFAULT 0,
    lkor_editor smallint NULL,
    lkor_editdat datetime NULL
);

CREATE TABLE dbo.sped (
    sped_mandant int NOT NULL,
    sped_key_sped int NOT NULL,
    sped_bez varchar(50) NULL,
    PRIMARY KEY (sped_mandant, sped_key_sped)
);

CREATE TABLE dbo.vere (
    vere_mandant int NOT NULL,
    vere_key_vere int NOT NULL,
    vere_bez varchar(50) NULL,
    PRIMARY KEY (vere_mandant, vere_key_vere)
);

CREATE TABLE dbo.liso (
    liso_mandant int NOT NULL,
    liso_key_liso int NOT NULL,
    liso_bez varchar(50) NULL,
    PRIMARY KEY (liso_mandant, liso_key_liso)
);

CREATE TABLE dbo.acod (
    acod_mandant int NOT NULL,
    acod_aktionscode int NOT NULL,
    acod_bez varchar(50) NULL,
    acod_editor smallint NULL,
    acod_editdat datetime NULL,
    PRIMARY KEY (acod_mandant, acod_aktionscode)
);

CREATE TABLE dbo.bugr (
    bugr_mandant int NOT NULL,
    bugr_grund varchar(3) NOT NULL,
    bugr_bez varchar(50) NULL,
    bugr_editor smallint NULL,
    bugr_editdat datetime NULL,
    PRIMARY KEY (bugr_mandant, bugr_grund)
);

CREATE TABLE dbo.bute (
    bute_mandant int NOT NULL,
    bute_bute varchar(10) NOT NULL,
    PRIMARY KEY (bute_mandant, bute_bute)
);

CREATE TABLE dbo.brei (
    brei_mandant int NOT NULL,
    brei_key_brei int NOT NULL,
    brei_brei varchar(3) NOT NULL,
    brei_bez varchar(50) NULL,
    brei_editor smallint NULL,
    brei_editdat datetime NULL,
    PRIMARY KEY (brei_mandant, brei_key_brei),
    UNIQUE (brei_mandant, brei_brei)
);

CREATE TABLE dbo.einl (
    einl_mandant int NOT NULL,
    einl_key_einl int NOT NULL,
    einl_einl varchar(3) NOT NULL,
    einl_bez varchar(50) NULL,
    einl_editor smallint NULL,
    einl_editdat datetime NULL,
    PRIMARY KEY (einl_mandant, einl_key_einl),
    UNIQUE (einl_mandant, einl_einl)
);

CREATE TABLE dbo.etgr (
    etgr_mandant int NOT NULL,
    etgr_key_etgr int NOT NULL,
    PRIMARY KEY (etgr_mandant, etgr_key_etgr)
);

CREATE TABLE dbo.zaar (
    zaar_mandant int NOT NULL,
    zaar_zahlungsart tinyint NOT NULL,
    zaar_bez varchar(50) NULL,
    zaar_aktiv bit NOT NULL DEFAULT 1,
    zaar_beleg tinyint NOT NULL DEFAULT 0,
    zaar_reihenfolge smallint NOT NULL DEFAULT 0,
    zaar_editor smallint NULL,
    zaar_editdat datetime NULL,
    PRIMARY KEY (zaar_mandant, zaar_zahlungsart)
);

CREATE TABLE dbo.krka (
    krka_mandant int NOT NULL,
    krka_kartentyp varchar(3) NOT NULL,
    krka_bez varchar(50) NULL,
    krka_provsatz decimal(5, 2) NOT NULL DEFAULT 0,
    krka_editor smallint NULL,
    krka_editdat datetime NULL,
    PRIMARY KEY (krka_mandant, krka_kartentyp)
);

CREATE TABLE dbo.guta (
    guta_mandant int NOT NULL,
    guta_key_guta int NOT NULL,
    guta_nummer varchar(3) NOT NULL,
    guta_bez varchar(50) NULL,
    guta_editor smallint NULL,
    guta_editdat datetime NULL,
    PRIMARY KEY (guta_mandant, guta_key_guta),
    UNIQUE (guta_mandant, guta_nummer)
);

CREATE TABLE dbo.jzkz (
    jzkz_mandant int NOT NULL,
    jzkz_jzkz tinyint NOT NULL,
    jzkz_bez varchar(50) NULL,
    jzkz_editor smallint NULL,
    jzkz_editdat datetime NULL,
    PRIMARY KEY (jzkz_mandant, jzkz_jzkz)
);

CREATE TABLE dbo.redu (
    redu_mandant int NOT NULL,
    redu_redgru varchar(3) NOT NULL,
    redu_bez varchar(50) NULL,
    redu_editor smallint NULL,
    redu_editdat datetime NULL,
    PRIMARY KEY (redu_mandant, redu_redgru)
);

CREATE TABLE dbo.reer (
    reer_mandant int NOT NULL,
    reer_reer varchar(3) NOT NULL,
    reer_bez varchar(50) NULL,
    reer_editor smallint NULL,
    reer_editdat datetime NULL,
    PRIMARY KEY (reer_mandant, reer_reer)
);

CREATE TABLE dbo.rekl (
    rekl_mandant int NOT NULL,
    rekl_reklgru varchar(3) NOT NULL,
    rekl_bez varchar(50) NULL,
    rekl_editor smallint NULL,
    rekl_editdat datetime NULL,
    PRIMARY KEY (rekl_mandant, rekl_reklgru)
);

CREATE TABLE dbo.rela (
    rela_mandant int NOT NULL,
    rela_rela varchar(3) NOT NULL,
    rela_bez varchar(50) NULL,
    rela_editor smallint NULL,
    rela_editdat datetime NULL,
    PRIMARY KEY (rela_mandant, rela_rela)
);

CREATE TABLE dbo.rema (
    rema_mandant int NOT NULL,
    rema_rema varchar(3) NOT NULL,
    rema_bez varchar(50) NULL,
    rema_editor smallint NULL,
    rema_editdat datetime NULL,
    PRIMARY KEY (rema_mandant, rema_rema)
);

CREATE TABLE dbo.reva (
    reva_mandant int NOT NULL,
    reva_reva varchar(3) NOT NULL,
    reva_bez varchar(50) NULL,
    reva_revk decimal(11, 2) NOT NULL DEFAULT 0,
    reva_key_mwkz smallint NOT NULL DEFAULT 0,
    reva_editor smallint NULL,
    reva_editdat datetime NULL,
    PRIMARY KEY (reva_mandant, reva_reva)
);

CREATE TABLE dbo.rabf (
    rabf_mandant int NOT NULL,
    rabf_typ tinyint NOT NULL,
    rabf_key_rabk int NOT NULL,
    rabf_key_aaus int NOT NULL,
    PRIMARY KEY (rabf_mandant, rabf_typ, rabf_key_rabk, rabf_key_aaus)
);

CREATE TABLE dbo.rabk (
    rabk_mandant int NOT NULL,
    rabk_key_rabk int NOT NULL,
    PRIMARY KEY (rabk_mandant, rabk_key_rabk)
);

CREATE TABLE dbo.rabm (
    rabm_mandant int NOT NULL,
    rabm_key_rabm int NOT NULL,
    PRIMARY KEY (rabm_mandant, rabm_key_rabm)
);

CREATE TABLE dbo.prae (
    prae_mandant int NOT NULL,
    prae_praemie varchar(10) NOT NULL,
    PRIMARY KEY (prae_mandant, prae_praemie)
);

CREATE TABLE dbo.refn (
    refn_mandant int NOT NULL,
    refn_key_refn int NOT NULL,
    PRIMARY KEY (refn_mandant, refn_key_refn)
);

CREATE TABLE dbo.bldi (
    bldi_mandant int NOT NULL,
    bldi_key_bldi int NOT NULL,
    PRIMARY KEY (bldi_mandant, bldi_key_bldi)
);

CREATE TABLE dbo.diku (
    diku_mandant int NOT NULL,
    diku_key_diku int NOT NULL,
    PRIMARY KEY (diku_mandant, diku_key_diku)
);

CREATE TABLE dbo.beig (
    beig_mandant int NOT NULL,
    beig_eigenschaft varchar(3) NOT NULL,
    beig_bez varchar(50) NULL,
    beig_editor smallint NULL,
    beig_editdat datetime NULL,
    PRIMARY KEY (beig_mandant, beig_eigenschaft)
);

CREATE TABLE dbo.bank (
    bank_mandant int NOT NULL,
    bank_key_bank int NOT NULL,
    bank_nummer int NOT NULL,
    bank_typ tinyint NOT NULL DEFAULT 0,
    PRIMARY KEY (bank_mandant, bank_key_bank, bank_nummer)
);

CREATE TABLE dbo.versionipos (
    versionipos_version varchar(20) NOT NULL,
    versionipos_datum datetime NOT NULL,
    PRIMARY KEY (versionipos_version)
);

CREATE TABLE dbo.versiondbipos (
    versiondbipos_version varchar(20) NOT NULL,
    versiondbipos_datum datetime NOT NULL,
    PRIMARY KEY (versiondbipos_version)
);

CREATE TABLE dbo.pers (
    pers_mandant int NOT NULL,
    pers_key_pers int NOT NULL,
    pers_pers decimal(9, 0) NOT NULL DEFAULT 0,
    pers_bez varchar(50) NULL,
    pers_kurz varchar(10) NULL,
    pers_deldat datetime NULL,
    PRIMARY KEY (pers_mandant, pers_key_pers)
);

CREATE TABLE dbo.mand (
    mand_mandant int NOT NULL,
    mand_kurz varchar(20) NOT NULL,
    PRIMARY KEY (mand_mandant)
);

CREATE TABLE dbo.waer (
    waer_waer varchar(3) NOT NULL,
    waer_rundung tinyint NOT NULL DEFAULT 0,
    waer_abzug decimal(9, 2) NOT NULL DEFAULT 0,
    PRIMARY KEY (waer_waer)
);

CREATE TABLE dbo.kurs (
    kurs_mandant int NOT NULL,
    kurs_waer varchar(3) NOT NULL,
    kurs_key_sais int NOT NULL DEFAULT 0,
    kurs_kurs decimal(11, 6) NOT NULL DEFAULT 0,
    PRIMARY KEY (kurs_mandant, kurs_waer, kurs_key_sais)
);

CREATE TABLE dbo.fili (
    fili_mandant int NOT NULL,
    fili_key_fili int NOT NULL,
    fili_fili decimal(5,0) NOT NULL,
    fili_kurz varchar(20) NOT NULL,
    fili_bez varchar(50) NOT NULL,
    fili_iln varchar(13) NOT NULL,
    fili_fili_ueber decimal(5,0) NULL,
    fili_editor smallint NULL,
    fili_editdat datetime NULL,
    fili_deleditor smallint NULL,
    fili_deldat datetime NULL,
    PRIMARY KEY (fili_mandant, fili_key_fili)
);

CREATE TABLE dbo.vert (
    vert_mandant int NOT NULL,
    vert_key_vert int NOT NULL,
    vert_vert int NOT NULL,
    vert_bez varchar(255) NOT NULL,
    vert_manuelle_eingabe bit NOT NULL DEFAULT 0,
    vert_filialen varchar(255) NULL,
    vert_filialkeys varchar(255) NULL,
    PRIMARY KEY (vert_mandant, vert_key_vert)
);

CREATE TABLE dbo.kass (
    kass_mandant int NOT NULL,
    kass_key_fili int NOT NULL,
    kass_kasse int NOT NULL,
    kass_bez varchar(30) NULL,
    kass_aktiv bit NOT NULL DEFAULT 0,
    PRIMARY KEY (kass_mandant, kass_key_fili, kass_kasse)
);

CREATE TABLE dbo.bebw (
    bebw_mandant int NOT NULL,
    bebw_key_fili int NOT NULL,
    bebw_menge int NOT NULL DEFAULT 0
);

CREATE TABLE dbo.bpag (
    bpag_mandant int NOT NULL,
    bpag_key_fili int NOT NULL,
    bpag_key_agru int NOT NULL DEFAULT 0,
    bpag_key_aaus tinyint NOT NULL DEFAULT 0,
    bpag_menge int NOT NULL DEFAULT 0,
    bpag_eing_menge int NOT NULL DEFAULT 0,
    bpag_liefzeit datetime NULL,
    bpag_statusWE tinyint NOT NULL DEFAULT 0
);

CREATE TABLE dbo.bkop (
    bkop_mandant int NOT NULL,
    bkop_key_bkop int NOT NULL,
    bkop_key_lief int NOT NULL,
    bkop_auftrag varchar(20) NOT NULL,
    PRIMARY KEY (bkop_mandant, bkop_key_bkop)
);

CREATE TABLE dbo.kabk (
    kabk_mandant int NOT NULL,
    kabk_key_fili int NOT NULL,
    kabk_kasse int NOT NULL,
    kabk_key_kast int NOT NULL,
    kabk_bonnr int NOT NULL,
    kabk_bonart tinyint NOT NULL,
    PRIMARY KEY (kabk_mandant, kabk_key_fili, kabk_kasse, kabk_key_kast, kabk_bonnr)
);

CREATE TABLE dbo.kabp (
    kabp_mandant int NOT NULL,
    kabp_key_fili int NOT NULL,
    kabp_kasse int NOT NULL,
    kabp_key_kast int NOT NULL,
    kabp_bonnr int NOT NULL,
    kabp_pos smallint NOT NULL,
    kabp_pos_ref tinyint NOT NULL,
    kabp_key_agru int NOT NULL DEFAULT 0,
    kabp_key_aaus tinyint NOT NULL DEFAULT 0,
    PRIMARY KEY (kabp_mandant, kabp_key_fili, kabp_kasse, kabp_key_kast, kabp_bonnr, kabp_pos)
);

CREATE TABLE dbo.kund (
    kund_mandant int NOT NULL,
    kund_key_kund int NOT NULL,
    kund_kund decimal(10, 0) NOT NULL,
    kund_kurz varchar(12) NULL,
    kund_verbundnr varchar(12) NULL,
    kund_ust_ident varchar(20) NULL,
    kund_spr varchar(3) NULL,
    kund_ist_mitarbeiter bit NOT NULL DEFAULT 0,
    kund_total_menge decimal(11, 2) NOT NULL DEFAULT 0,
    kund_deldat datetime NULL,
    kund_deleditor smallint NULL,
    PRIMARY KEY (kund_mandant, kund_key_kund)
);

CREATE TABLE dbo.anre (
    anre_mandant int NOT NULL,
    anre_key_anre int NOT NULL,
    anre_bez varchar(30) NULL,
    PRIMARY KEY (anre_mandant, anre_key_anre)
);

CREATE TABLE dbo.kond (
    kond_mandant int NOT NULL,
    kond_key_kond int NOT NULL,
    kond_kond varchar(3) NOT NULL,
    kond_bez varchar(50) NULL,
    kond_editor smallint NULL,
    kond_editdat datetime NULL,
    PRIMARY KEY (kond_mandant, kond_key_kond)
);

CREATE TABLE dbo.kdap (
    kdap_mandant int NOT NULL,
    kdap_key_kund int NOT NULL,
    kdap_key_kdap int NOT NULL,
    kdap_name varchar(50) NULL,
    kdap_deldat datetime NULL,
    PRIMARY KEY (kdap_mandant, kdap_key_kund, kdap_key_kdap)
);

CREATE TABLE dbo.kdat (
    kdat_mandant int NOT NULL,
    kdat_key_kdat int NOT NULL,
    kdat_bez varchar(50) NULL,
    PRIMARY KEY (kdat_mandant, kdat_key_kdat)
);

CREATE TABLE dbo.kdte (
    kdte_mandant int NOT NULL,
    kdte_key_kdte int NOT NULL,
    kdte_bez varchar(50) NULL,
    PRIMARY KEY (kdte_mandant, kdte_key_kdte)
);

CREATE TABLE dbo.kdza (
    kdza_mandant int NOT NULL,
    kdza_key_kund int NOT NULL,
    kdza_key_kdat int NOT NULL,
    PRIMARY KEY (kdza_mandant, kdza_key_kund, kdza_key_kdat)
);

CREATE TABLE dbo.kdzt (
    kdzt_mandant int NOT NULL,
    kdzt_key_kund int NOT NULL,
    kdzt_key_kdzt int NOT NULL,
    PRIMARY KEY (kdzt_mandant, kdzt_key_kund, kdzt_key_kdzt)
);

CREATE TABLE dbo.kdzk (
    kdzk_mandant int NOT NULL,
    kdzk_key_kdzk int NOT NULL,
    kdzk_name varchar(50) NULL,
    PRIMARY KEY (kdzk_mandant, kdzk_key_kdzk)
);

CREATE TABLE dbo.kube (
    kube_mandant int NOT NULL,
    kube_kube int NOT NULL,
    kube_bez varchar(50) NULL,
    PRIMARY KEY (kube_mandant, kube_kube)
);

CREATE TABLE dbo.kudu (
    kudu_mandant int NOT NULL,
    kudu_key_kund int NOT NULL,
    PRIMARY KEY (kudu_mandant, kudu_key_kund)
);

CREATE TABLE dbo.kdau (
    kdau_mandant int NOT NULL,
    kdau_key_kdau int NOT NULL,
    kdau_beleg varchar(20) NOT NULL,
    kdau_key_kund int NOT NULL,
    PRIMARY KEY (kdau_mandant, kdau_key_kdau)
);

CREATE TABLE dbo.aein (
    aein_mandant int NOT NULL,
    aein_kontext varchar(50) NOT NULL,
    aein_attribut varchar(100) NOT NULL,
    aein_spalten varchar(1000) NOT NULL,
    aein_istSichtbar bit NOT NULL DEFAULT 0,
    aein_istEditierbar bit NOT NULL DEFAULT 0,
    aein_istPflichtfeld bit NOT NULL DEFAULT 0,
    aein_editor smallint NULL,
    aein_edidat datetime NULL,
    PRIMARY KEY (aein_mandant, aein_kontext, aein_attribut)
);

CREATE TABLE dbo.aeik (
    aeik_mandant int NOT NULL,
    aeik_key_aeik int NOT NULL,
    aeik_merkmal varchar(100) NOT NULL,
    PRIMARY KEY (aeik_mandant, aeik_key_aeik)
);

CREATE TABLE dbo.akep (
    akep_mandant int NOT NULL,
    akep_key_akep int NOT NULL,
    akep_bis_vk decimal(11, 2) NOT NULL DEFAULT 0,
    akep_abzug decimal(9, 2) NOT NULL DEFAULT 0,
    akep_rundung tinyint NOT NULL DEFAULT 0,
    PRIMARY KEY (akep_mandant, akep_key_akep)
);

CREATE TABLE dbo.akvk (
    akvk_mandant int NOT NULL,
    akvk_key_akvk int NOT NULL,
    akvk_key_lief int NOT NULL DEFAULT 0,
    akvk_warengrp varchar(20) NULL,
    akvk_bis_ek decimal(11, 2) NOT NULL DEFAULT 0,
    akvk_kalkulation decimal(9, 2) NOT NULL DEFAULT 0,
    akvk_multiplikator decimal(9, 4) NOT NULL DEFAULT 0,
    PRIMARY KEY (akvk_mandant, akvk_key_akvk)
);

CREATE TABLE dbo.cein (
    cein_mandant int NOT NULL,
    cein_formular varchar(100) NOT NULL,
    cein_userid smallint NOT NULL,
    cein_konstante varchar(100) NOT NULL,
    cein_inhalt int NOT NULL DEFAULT 0,
    cein_lfdnr tinyint NOT NULL DEFAULT 0,
    cein_aktiv bit NOT NULL DEFAULT 1,
    PRIMARY KEY (cein_mandant, cein_formular, cein_userid, cein_konstante, cein_inhalt)
);

CREATE TABLE dbo.einst (
    einst_control varchar(100) NOT NULL,
    einst_bez varchar(100) NOT NULL,
    einst_editor smallint NOT NULL,
    einst_wert varchar(max) NULL,
    PRIMARY KEY (einst_control, einst_bez, einst_editor)
);

CREATE TABLE dbo.stand (
    stand_control varchar(100) NOT NULL,
    stand_bez varchar(100) NOT NULL,
    stand_editor smallint NOT NULL,
    stand_wert varchar(max) NULL,
    PRIMARY KEY (stand_control, stand_bez, stand_editor)
);

CREATE TABLE dbo.makro (
    makro_formular varchar(100) NOT NULL,
    makro_bezeichnung varchar(100) NOT NULL,
    makro_formularcaption varchar(100) NULL,
    makro_controls varchar(max) NULL,
    PRIMARY KEY (makro_formular, makro_bezeichnung)
);

CREATE TABLE dbo.guts (
    guts_mandant int NOT NULL,
    guts_key_guts int NOT NULL,
    guts_nummer varchar(50) NOT NULL,
    guts_vorsatz varchar(20) NULL,
    guts_key_guta int NULL,
    guts_betrag_erstellt decimal(11, 2) NOT NULL DEFAULT 0,
    guts_betrag_eingeloest decimal(11, 2) NOT NULL DEFAULT 0,
    guts_key_fili int NULL,
    guts_kass_kasse int NULL,
    guts_gueltig_von datetime NULL,
    guts_gueltig_bis datetime NULL,
    guts_fuer_verkauf bit NOT NULL DEFAULT 0,
    guts_status tinyint NOT NULL DEFAULT 0,
    guts_erzeugt datetime NULL,
    guts_erzeugt_von smallint NOT NULL DEFAULT 0,
    guts_bemerkung varchar(255) NULL,
    guts_aktion tinyint NOT NULL DEFAULT 0,
    guts_nummer_erweitert bit NOT NULL DEFAULT 0,
    guts_verkauft_an varchar(20) NULL,
    guts_verkauft datetime NULL,
    guts_eingeloest datetime NULL,
    guts_eingeloest_von varchar(20) NULL,
    guts_key_fili_eingeloest int NULL,
    guts_gesperrt datetime NULL,
    guts_gesperrt_von int NOT NULL DEFAULT 0,
    PRIMARY KEY (guts_mandant, guts_key_guts)
);

CREATE TABLE dbo.guth (
    guth_mandant int NOT NULL,
    guth_key_guth int NOT NULL,
    guth_nummer varchar(50) NOT NULL,
    guth_bon_kunde int NULL,
    guth_bon_key_fili int NULL,
    guth_key_fili int NULL,
    guth_kassenbonnummer decimal(15, 3) NULL,
    guth_editdat datetime NOT NULL,
    PRIMARY KEY (guth_mandant, guth_key_guth)
);

CREATE TABLE dbo.attr (
    attr_mandant int NOT NULL,
    attr_key_agru int NOT NULL,
    PRIMARY KEY (attr_mandant, attr_key_agru)
);

CREATE TABLE dbo.lims (
    lims_mandant int NOT NULL,
    lims_key_limk int NOT NULL,
    lims_key_lims int NOT NULL,
    lims_lfdnr int NOT NULL,
    lims_key_wert_ebene1 int NULL,
    lims_key_wert_ebene2 int NULL,
    lims_key_wert_ebene3 int NULL,
    lims_key_wert_ebene4 int NULL,
    lims_key_wert_ebene5 int NULL,
    lims_key_wert_ebene6 int NULL,
    PRIMARY KEY (lims_mandant, lims_key_limk, lims_key_lims, lims_lfdnr)
);

CREATE TABLE dbo.mapl (
    mapl_mandant int NOT NULL,
    mapl_key_mkto int NOT NULL,
    mapl_key_agru int NOT NULL,
    mapl_key_aaus tinyint NOT NULL,
    mapl_aktiv bit NOT NULL DEFAULT 0,
    PRIMARY KEY (mapl_mandant, mapl_key_mkto, mapl_key_agru, mapl_key_aaus)
);

CREATE TABLE dbo.ampl (
    ampl_mandant int NOT NULL,
    ampl_key_ampl int NOT NULL,
    ampl_bez varchar(50) NULL,
    PRIMARY KEY (ampl_mandant, ampl_key_ampl)
);

CREATE TABLE dbo.easy (
    easy_mandant int NOT NULL,
    easy_key_easy int NOT NULL,
    easy_bez varchar(50) NULL,
    PRIMARY KEY (easy_mandant, easy_key_easy)
);

CREATE TABLE dbo.fein (
    fein_mandant int NOT NULL,
    fein_key_fein int NOT NULL,
    fein_bez varchar(50) NULL,
    PRIMARY KEY (fein_mandant, fein_key_fein)
);

CREATE TABLE dbo.ferg (
    ferg_mandant int NOT NULL,
    ferg_key_ferg int NOT NULL,
    ferg_listentyp varchar(20) NOT NULL,
    ferg_spalte varchar(100) NOT NULL,
    PRIMARY KEY (ferg_mandant, ferg_key_ferg, ferg_listentyp, ferg_spalte)
);

CREATE TABLE dbo.mkto (
    mkto_mandant int NOT NULL,
    mkto_key_mkto int NOT NULL,
    mkto_mkto varchar(20) NULL,
    mkto_bez varchar(100) NULL,
    mkto_ssl_tls int NOT NULL DEFAULT 0,
    mkto_format varchar(50) NULL,
    mkto_mailserververbindungsart int NOT NULL DEFAULT 0,
    mkto_mailserver varchar(100) NULL,
    mkto_benutzer varchar(100) NULL,
    mkto_kennwort varchar(255) NULL,
    mkto_editor smallint NULL,
    mkto_editdat datetime NULL,
    PRIMARY KEY (mkto_mandant, mkto_key_mkto)
);

CREATE TABLE dbo.blgm (
    blgm_mandant int NOT NULL,
    blgm_key_mkto int NOT NULL,
    blgm_belegart varchar(20) NOT NULL,
    blgm_text varchar(max) NULL,
    PRIMARY KEY (blgm_mandant, blgm_key_mkto, blgm_belegart)
);

CREATE TABLE dbo.task (
    task_mandant int NOT NULL,
    task_vorgang smallint NOT NULL,
    task_vorgang_name varchar(50) NULL,
    task_aktiv bit NOT NULL DEFAULT 0,
    task_wiederholen bit NOT NULL DEFAULT 0,
    task_letzteausfuehrung datetime NULL,
    PRIMARY KEY (task_mandant, task_vorgang)
);

CREATE TABLE dbo.trfs (
    trfs_mandant int NOT NULL,
    trfs_key_trfs int NOT NULL,
    trfs_datum datetime NOT NULL,
    PRIMARY KEY (trfs_mandant, trfs_key_trfs)
);
