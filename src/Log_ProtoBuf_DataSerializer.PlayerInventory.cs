/*
 * Converts game log objects to and from the protocol buffer wire format by hand, as part of a
 * TypeModel subclass. Each Write method emits the object's non-zero fields in ascending
 * field-number order. Nested objects are framed with StartSubItem/EndSubItem around a call to
 * another Write or Read overload of the same class. Each Read method loops over field headers
 * until the reader returns 0 and creates the target instance lazily on the first header, or at the
 * end for an empty message. It assigns each recognised field and skips the rest. Write and Read
 * for a type must agree on field numbers and wire types, so a change on one side has to be
 * mirrored on the other.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using Log_ProtoBuf_Data;
	public sealed partial class Log_ProtoBuf_DataSerializer : TypeModel
	{
		/// <summary>
		/// Merges a UserLogin message into obj, or into a new instance when obj is null, and
		/// returns it. String fields map as 1 account, 2 password, 3 googleId, 4 googleToken, 5
		/// gcmRegistrationId, 6 facebookId, 7 facebookToken, 8 advertiseId, 9 apnsToken, 10 appleId
		/// and 11 googleAdvertiseId. Field 1000 holds a nested Response. Members whose field is
		/// absent from the stream keep whatever value obj already had.
		/// </summary>
		private static UserLogin Read(UserLogin obj, ProtoReader reader)
		{
			int fieldNumber;
			// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
			// the loop. If a field number appears twice, the later value overwrites the earlier
			// one.
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				// The chain of != tests acts as a switch: a number falls through until it matches,
				// and the matching code sits in the else of its test, so the branch for field 1 is
				// at the bottom of the nesting.
				if (fieldNumber != 1)
				{
					if (fieldNumber != 2)
					{
						if (fieldNumber != 3)
						{
							if (fieldNumber != 4)
							{
								if (fieldNumber != 5)
								{
									if (fieldNumber != 6)
									{
										if (fieldNumber != 7)
										{
											if (fieldNumber != 8)
											{
												if (fieldNumber != 9)
												{
													if (fieldNumber != 10)
													{
														if (fieldNumber != 11)
														{
															if (fieldNumber != 1000)
															{
																// Unknown field numbers, such as 12 or 999, are
																// skipped with SkipField so a stream with extra
																// fields still reads. The instance is still created
																// first, so an object exists once any header has
																// been seen.
																if (obj == null)
																{
																	UserLogin created = new UserLogin();
																	// NoteObject registers the new instance with the
																	// reader as soon as it exists, before any of its
																	// members are read.
																	ProtoReader.NoteObject(created, reader);
																	obj = created;
																}
																reader.SkipField();
															}
															else
															{
																if (obj == null)
																{
																	UserLogin created = new UserLogin();
																	ProtoReader.NoteObject(created, reader);
																	obj = created;
																}
																// The existing response, if any, is passed to Read
																// so the nested message is merged into it rather
																// than replacing it. The sub-item token bounds the
																// nested read to this field's length-delimited
																// payload.
																Response response = obj.response;
																SubItemToken token = ProtoReader.StartSubItem(reader);
																Response response2 = Log_ProtoBuf_DataSerializer.Read(response, reader);
																ProtoReader.EndSubItem(token, reader);
																Response response3 = response2;
																// A null result from the nested Read leaves
																// obj.response unchanged.
																if (response3 != null)
																{
																	obj.response = response3;
																}
															}
														}
														else
														{
															if (obj == null)
															{
																UserLogin created = new UserLogin();
																ProtoReader.NoteObject(created, reader);
																obj = created;
															}
															// A null string from ReadString leaves
															// googleAdvertiseId unchanged. The same check guards
															// every string member in this method.
															string text = reader.ReadString();
															if (text != null)
															{
																obj.googleAdvertiseId = text;
															}
														}
													}
													else
													{
														if (obj == null)
														{
															UserLogin created = new UserLogin();
															ProtoReader.NoteObject(created, reader);
															obj = created;
														}
														string text = reader.ReadString();
														if (text != null)
														{
															obj.appleId = text;
														}
													}
												}
												else
												{
													if (obj == null)
													{
														UserLogin created = new UserLogin();
														ProtoReader.NoteObject(created, reader);
														obj = created;
													}
													string text = reader.ReadString();
													if (text != null)
													{
														obj.apnsToken = text;
													}
												}
											}
											else
											{
												if (obj == null)
												{
													UserLogin created = new UserLogin();
													ProtoReader.NoteObject(created, reader);
													obj = created;
												}
												string text = reader.ReadString();
												if (text != null)
												{
													obj.advertiseId = text;
												}
											}
										}
										else
										{
											if (obj == null)
											{
												UserLogin created = new UserLogin();
												ProtoReader.NoteObject(created, reader);
												obj = created;
											}
											string text = reader.ReadString();
											if (text != null)
											{
												obj.facebookToken = text;
											}
										}
									}
									else
									{
										if (obj == null)
										{
											UserLogin created = new UserLogin();
											ProtoReader.NoteObject(created, reader);
											obj = created;
										}
										string text = reader.ReadString();
										if (text != null)
										{
											obj.facebookId = text;
										}
									}
								}
								else
								{
									if (obj == null)
									{
										UserLogin created = new UserLogin();
										ProtoReader.NoteObject(created, reader);
										obj = created;
									}
									string text = reader.ReadString();
									if (text != null)
									{
										obj.gcmRegistrationId = text;
									}
								}
							}
							else
							{
								if (obj == null)
								{
									UserLogin created = new UserLogin();
									ProtoReader.NoteObject(created, reader);
									obj = created;
								}
								string text = reader.ReadString();
								if (text != null)
								{
									obj.googleToken = text;
								}
							}
						}
						else
						{
							if (obj == null)
							{
								UserLogin created = new UserLogin();
								ProtoReader.NoteObject(created, reader);
								obj = created;
							}
							string text = reader.ReadString();
							if (text != null)
							{
								obj.googleId = text;
							}
						}
					}
					else
					{
						if (obj == null)
						{
							UserLogin created = new UserLogin();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						string text = reader.ReadString();
						if (text != null)
						{
							obj.password = text;
						}
					}
				}
				else
				{
					if (obj == null)
					{
						UserLogin created = new UserLogin();
						ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					string text = reader.ReadString();
					if (text != null)
					{
						obj.account = text;
					}
				}
			}
			// Reached with obj still null only when the stream had no fields at all. An empty
			// message still yields a fresh, registered UserLogin, so the caller never gets null
			// back.
			if (obj == null)
			{
				UserLogin created = new UserLogin();
				ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			return obj;
		}
		/// <summary>
		/// Writes UserPlayer fields 1 to 22 and 30 in ascending order, then the nested Response at
		/// field 1000. Any member equal to zero is omitted, so on reading it looks like an absent
		/// field, and the reader keeps whatever value its target already had.
		/// </summary>
		private static void Write(UserPlayer obj, ProtoWriter writer)
		{
			// Only the exact UserPlayer type is accepted: a subclass instance throws through
			// ThrowUnexpectedSubtype, and a null obj throws NullReferenceException at GetType.
			if (obj.GetType() != typeof(UserPlayer))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(UserPlayer), obj.GetType());
			}
			long gold = obj.gold;
			if (gold != 0L)
			{
				// Field 1 with the Variant wire type gives the key (1 << 3) | 0 = 8, a single
				// byte. Gold follows as a 64-bit varint.
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt64(gold, writer);
			}
			int evil = obj.evil;
			if (evil != 0)
			{
				// Int32 members go out as standard int32 varints, so a negative evil such as -1
				// takes ten bytes, while a small positive value takes one.
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt32(evil, writer);
			}
			int honor = obj.honor;
			if (honor != 0)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteInt32(honor, writer);
			}
			int title = obj.title;
			if (title != 0)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
				ProtoWriter.WriteInt32(title, writer);
			}
			int rp = obj.rp;
			if (rp != 0)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
				ProtoWriter.WriteInt32(rp, writer);
			}
			long rpRechargedAt = obj.rpRechargedAt;
			if (rpRechargedAt != 0L)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
				ProtoWriter.WriteInt64(rpRechargedAt, writer);
			}
			int maxRp = obj.maxRp;
			if (maxRp != 0)
			{
				ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
				ProtoWriter.WriteInt32(maxRp, writer);
			}
			int rpConsumption = obj.rpConsumption;
			if (rpConsumption != 0)
			{
				ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
				ProtoWriter.WriteInt32(rpConsumption, writer);
			}
			long shopRefreshedAt = obj.shopRefreshedAt;
			if (shopRefreshedAt != 0L)
			{
				ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
				ProtoWriter.WriteInt64(shopRefreshedAt, writer);
			}
			int shopRefreshedCnt = obj.shopRefreshedCnt;
			if (shopRefreshedCnt != 0)
			{
				ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
				ProtoWriter.WriteInt32(shopRefreshedCnt, writer);
			}
			float artifactHonorEffect = obj.artifactHonorEffect;
			// Float members use the Fixed32 wire type and always take four bytes; field 11 gives
			// the key (11 << 3) | 5 = 93. The != 0f test also treats -0f as zero and omits it,
			// while NaN compares unequal and is written.
			if (artifactHonorEffect != 0f)
			{
				ProtoWriter.WriteFieldHeader(11, WireType.Fixed32, writer);
				ProtoWriter.WriteSingle(artifactHonorEffect, writer);
			}
			float artifactGoldEffect = obj.artifactGoldEffect;
			if (artifactGoldEffect != 0f)
			{
				ProtoWriter.WriteFieldHeader(12, WireType.Fixed32, writer);
				ProtoWriter.WriteSingle(artifactGoldEffect, writer);
			}
			int artifactMaxRp = obj.artifactMaxRp;
			if (artifactMaxRp != 0)
			{
				ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
				ProtoWriter.WriteInt32(artifactMaxRp, writer);
			}
			int artifactRpRechargeAmount = obj.artifactRpRechargeAmount;
			if (artifactRpRechargeAmount != 0)
			{
				ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
				ProtoWriter.WriteInt32(artifactRpRechargeAmount, writer);
			}
			int artifactShopRefreshTime = obj.artifactShopRefreshTime;
			if (artifactShopRefreshTime != 0)
			{
				ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
				ProtoWriter.WriteInt32(artifactShopRefreshTime, writer);
			}
			float artifactHeroTrainingBookExp = obj.artifactHeroTrainingBookExp;
			if (artifactHeroTrainingBookExp != 0f)
			{
				ProtoWriter.WriteFieldHeader(16, WireType.Fixed32, writer);
				ProtoWriter.WriteSingle(artifactHeroTrainingBookExp, writer);
			}
			float artifactHeroRecruitDelay = obj.artifactHeroRecruitDelay;
			if (artifactHeroRecruitDelay != 0f)
			{
				ProtoWriter.WriteFieldHeader(17, WireType.Fixed32, writer);
				ProtoWriter.WriteSingle(artifactHeroRecruitDelay, writer);
			}
			float artifactHeroTradeDelay = obj.artifactHeroTradeDelay;
			if (artifactHeroTradeDelay != 0f)
			{
				ProtoWriter.WriteFieldHeader(18, WireType.Fixed32, writer);
				ProtoWriter.WriteSingle(artifactHeroTradeDelay, writer);
			}
			float artifactShipBuildDelay = obj.artifactShipBuildDelay;
			if (artifactShipBuildDelay != 0f)
			{
				ProtoWriter.WriteFieldHeader(19, WireType.Fixed32, writer);
				ProtoWriter.WriteSingle(artifactShipBuildDelay, writer);
			}
			float artifactShipRepair = obj.artifactShipRepair;
			if (artifactShipRepair != 0f)
			{
				ProtoWriter.WriteFieldHeader(20, WireType.Fixed32, writer);
				ProtoWriter.WriteSingle(artifactShipRepair, writer);
			}
			int heroMax = obj.heroMax;
			if (heroMax != 0)
			{
				ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
				ProtoWriter.WriteInt32(heroMax, writer);
			}
			int heroExtension = obj.heroExtension;
			if (heroExtension != 0)
			{
				ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
				ProtoWriter.WriteInt32(heroExtension, writer);
			}
			long diamond = obj.diamond;
			// Field numbers jump from 22 to 30. The key (30 << 3) | 0 = 240 needs two varint
			// bytes, F0 01.
			if (diamond != 0L)
			{
				ProtoWriter.WriteFieldHeader(30, WireType.Variant, writer);
				ProtoWriter.WriteInt64(diamond, writer);
			}
			Response response = obj.response;
			// Response is written last, and the early return ends the method when it is null. Any
			// new field placed after this point would therefore be dropped whenever response is
			// null.
			if (response == null)
			{
				return;
			}
			// For field 1000 with the String wire type, the key is (1000 << 3) | 2 = 8002, encoded
			// as the two varint bytes C2 3E. StartSubItem receives the response instance itself,
			// and EndSubItem closes the length-delimited payload.
			ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(response, writer);
			Log_ProtoBuf_DataSerializer.Write(response, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		/// <summary>
		/// Merges a UserPlayer message into obj or into a new instance, using the same numbers and
		/// types as Write(UserPlayer). Fields 1, 6, 9 and 30 are 64-bit varints, and fields 11, 12
		/// and 16 to 20 are floats. The rest of 2 to 22 are 32-bit varints, and field 1000 is a
		/// nested Response.
		/// </summary>
		private static UserPlayer Read(UserPlayer obj, ProtoReader reader)
		{
			int fieldNumber;
			// Each iteration consumes one header, and the matching branch must read exactly that
			// field's value; otherwise the next header would be read from the middle of a value.
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				if (fieldNumber != 1)
				{
					if (fieldNumber != 2)
					{
						if (fieldNumber != 3)
						{
							if (fieldNumber != 4)
							{
								if (fieldNumber != 5)
								{
									if (fieldNumber != 6)
									{
										if (fieldNumber != 7)
										{
											if (fieldNumber != 8)
											{
												if (fieldNumber != 9)
												{
													if (fieldNumber != 10)
													{
														if (fieldNumber != 11)
														{
															if (fieldNumber != 12)
															{
																if (fieldNumber != 13)
																{
																	if (fieldNumber != 14)
																	{
																		if (fieldNumber != 15)
																		{
																			if (fieldNumber != 16)
																			{
																				if (fieldNumber != 17)
																				{
																					if (fieldNumber != 18)
																					{
																						if (fieldNumber != 19)
																						{
																							if (fieldNumber != 20)
																							{
																								if (fieldNumber != 21)
																								{
																									if (fieldNumber != 22)
																									{
																										// Numbers 23 to 29 have no branch and fall through
																										// to SkipField, like any other unknown number.
																										if (fieldNumber != 30)
																										{
																											if (fieldNumber != 1000)
																											{
																												if (obj == null)
																												{
																													UserPlayer created = new UserPlayer();
																													ProtoReader.NoteObject(created, reader);
																													obj = created;
																												}
																												reader.SkipField();
																											}
																											else
																											{
																												if (obj == null)
																												{
																													UserPlayer created = new UserPlayer();
																													ProtoReader.NoteObject(created, reader);
																													obj = created;
																												}
																												// As in Read(UserLogin), the existing nested
																												// Response is merged into, and it is replaced only
																												// when Read returns non-null.
																												Response response = obj.response;
																												SubItemToken token = ProtoReader.StartSubItem(reader);
																												Response response2 = Log_ProtoBuf_DataSerializer.Read(response, reader);
																												ProtoReader.EndSubItem(token, reader);
																												Response response3 = response2;
																												if (response3 != null)
																												{
																													obj.response = response3;
																												}
																											}
																										}
																										else
																										{
																											if (obj == null)
																											{
																												UserPlayer created = new UserPlayer();
																												ProtoReader.NoteObject(created, reader);
																												obj = created;
																											}
																											// Numeric members are assigned without any check. A
																											// field present on the wire with value 0 therefore
																											// resets the member, even though Write(UserPlayer)
																											// never emits zeros itself.
																											long longValue = reader.ReadInt64();
																											obj.diamond = longValue;
																										}
																									}
																									else
																									{
																										if (obj == null)
																										{
																											UserPlayer created = new UserPlayer();
																											ProtoReader.NoteObject(created, reader);
																											obj = created;
																										}
																										int intValue = reader.ReadInt32();
																										obj.heroExtension = intValue;
																									}
																								}
																								else
																								{
																									if (obj == null)
																									{
																										UserPlayer created = new UserPlayer();
																										ProtoReader.NoteObject(created, reader);
																										obj = created;
																									}
																									int intValue = reader.ReadInt32();
																									obj.heroMax = intValue;
																								}
																							}
																							else
																							{
																								if (obj == null)
																								{
																									UserPlayer created = new UserPlayer();
																									ProtoReader.NoteObject(created, reader);
																									obj = created;
																								}
																								// ReadSingle reads the four-byte Fixed32 value that
																								// WriteSingle produced for field 20.
																								float floatValue = reader.ReadSingle();
																								obj.artifactShipRepair = floatValue;
																							}
																						}
																						else
																						{
																							if (obj == null)
																							{
																								UserPlayer created = new UserPlayer();
																								ProtoReader.NoteObject(created, reader);
																								obj = created;
																							}
																							float floatValue = reader.ReadSingle();
																							obj.artifactShipBuildDelay = floatValue;
																						}
																					}
																					else
																					{
																						if (obj == null)
																						{
																							UserPlayer created = new UserPlayer();
																							ProtoReader.NoteObject(created, reader);
																							obj = created;
																						}
																						float floatValue = reader.ReadSingle();
																						obj.artifactHeroTradeDelay = floatValue;
																					}
																				}
																				else
																				{
																					if (obj == null)
																					{
																						UserPlayer created = new UserPlayer();
																						ProtoReader.NoteObject(created, reader);
																						obj = created;
																					}
																					float floatValue = reader.ReadSingle();
																					obj.artifactHeroRecruitDelay = floatValue;
																				}
																			}
																			else
																			{
																				if (obj == null)
																				{
																					UserPlayer created = new UserPlayer();
																					ProtoReader.NoteObject(created, reader);
																					obj = created;
																				}
																				float floatValue = reader.ReadSingle();
																				obj.artifactHeroTrainingBookExp = floatValue;
																			}
																		}
																		else
																		{
																			if (obj == null)
																			{
																				UserPlayer created = new UserPlayer();
																				ProtoReader.NoteObject(created, reader);
																				obj = created;
																			}
																			int intValue = reader.ReadInt32();
																			obj.artifactShopRefreshTime = intValue;
																		}
																	}
																	else
																	{
																		if (obj == null)
																		{
																			UserPlayer created = new UserPlayer();
																			ProtoReader.NoteObject(created, reader);
																			obj = created;
																		}
																		int intValue = reader.ReadInt32();
																		obj.artifactRpRechargeAmount = intValue;
																	}
																}
																else
																{
																	if (obj == null)
																	{
																		UserPlayer created = new UserPlayer();
																		ProtoReader.NoteObject(created, reader);
																		obj = created;
																	}
																	int intValue = reader.ReadInt32();
																	obj.artifactMaxRp = intValue;
																}
															}
															else
															{
																if (obj == null)
																{
																	UserPlayer created = new UserPlayer();
																	ProtoReader.NoteObject(created, reader);
																	obj = created;
																}
																float floatValue = reader.ReadSingle();
																obj.artifactGoldEffect = floatValue;
															}
														}
														else
														{
															if (obj == null)
															{
																UserPlayer created = new UserPlayer();
																ProtoReader.NoteObject(created, reader);
																obj = created;
															}
															float floatValue = reader.ReadSingle();
															obj.artifactHonorEffect = floatValue;
														}
													}
													else
													{
														if (obj == null)
														{
															UserPlayer created = new UserPlayer();
															ProtoReader.NoteObject(created, reader);
															obj = created;
														}
														int intValue = reader.ReadInt32();
														obj.shopRefreshedCnt = intValue;
													}
												}
												else
												{
													if (obj == null)
													{
														UserPlayer created = new UserPlayer();
														ProtoReader.NoteObject(created, reader);
														obj = created;
													}
													long longValue = reader.ReadInt64();
													obj.shopRefreshedAt = longValue;
												}
											}
											else
											{
												if (obj == null)
												{
													UserPlayer created = new UserPlayer();
													ProtoReader.NoteObject(created, reader);
													obj = created;
												}
												int intValue = reader.ReadInt32();
												obj.rpConsumption = intValue;
											}
										}
										else
										{
											if (obj == null)
											{
												UserPlayer created = new UserPlayer();
												ProtoReader.NoteObject(created, reader);
												obj = created;
											}
											int intValue = reader.ReadInt32();
											obj.maxRp = intValue;
										}
									}
									else
									{
										if (obj == null)
										{
											UserPlayer created = new UserPlayer();
											ProtoReader.NoteObject(created, reader);
											obj = created;
										}
										long longValue = reader.ReadInt64();
										obj.rpRechargedAt = longValue;
									}
								}
								else
								{
									if (obj == null)
									{
										UserPlayer created = new UserPlayer();
										ProtoReader.NoteObject(created, reader);
										obj = created;
									}
									int intValue = reader.ReadInt32();
									obj.rp = intValue;
								}
							}
							else
							{
								if (obj == null)
								{
									UserPlayer created = new UserPlayer();
									ProtoReader.NoteObject(created, reader);
									obj = created;
								}
								int intValue = reader.ReadInt32();
								obj.title = intValue;
							}
						}
						else
						{
							if (obj == null)
							{
								UserPlayer created = new UserPlayer();
								ProtoReader.NoteObject(created, reader);
								obj = created;
							}
							int intValue = reader.ReadInt32();
							obj.honor = intValue;
						}
					}
					else
					{
						if (obj == null)
						{
							UserPlayer created = new UserPlayer();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						int intValue = reader.ReadInt32();
						obj.evil = intValue;
					}
				}
				else
				{
					if (obj == null)
					{
						UserPlayer created = new UserPlayer();
						ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					long longValue = reader.ReadInt64();
					obj.gold = longValue;
				}
			}
			// An empty UserPlayer message, for example a zero-length sub-item, still produces a
			// registered instance with every member at its initial value.
			if (obj == null)
			{
				UserPlayer created = new UserPlayer();
				ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			return obj;
		}
		/// <summary>
		/// Writes id as field 1 and count as field 2, both as 32-bit varints, omitting each one
		/// when it is zero. An Item with id 0 and count 0 therefore produces an empty payload.
		/// </summary>
		private static void Write(Item obj, ProtoWriter writer)
		{
			// Rejects subclasses of Item, so only the exact type is serialized.
			if (obj.GetType() != typeof(Item))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Item), obj.GetType());
			}
			int id = obj.id;
			if (id != 0)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(id, writer);
			}
			int count = obj.count;
			if (count != 0)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt32(count, writer);
			}
		}
		/// <summary>
		/// Reads field 1 into id and field 2 into count, on obj or on a new Item, and skips any
		/// other number. For example, the bytes 08 05 10 03 give id 5 and count 3. An empty payload
		/// returns a new Item.
		/// </summary>
		private static Item Read(Item obj, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				if (fieldNumber != 1)
				{
					if (fieldNumber != 2)
					{
						if (obj == null)
						{
							Item created = new Item();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						reader.SkipField();
					}
					else
					{
						if (obj == null)
						{
							Item created = new Item();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						// A second count field in the same payload overwrites the first.
						int value = reader.ReadInt32();
						obj.count = value;
					}
				}
				else
				{
					if (obj == null)
					{
						Item created = new Item();
						ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					int value = reader.ReadInt32();
					obj.id = value;
				}
			}
			if (obj == null)
			{
				Item created = new Item();
				ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			return obj;
		}
		/// <summary>
		/// Uses the same layout as Item, with grade in field 2: id 7 and grade 2 become the bytes
		/// 08 07 10 02. Each member that is zero is omitted.
		/// </summary>
		private static void Write(Artifact obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(Artifact))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Artifact), obj.GetType());
			}
			int id = obj.id;
			if (id != 0)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(id, writer);
			}
			int grade = obj.grade;
			if (grade != 0)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt32(grade, writer);
			}
		}
		/// <summary>
		/// Reads id from field 1 and grade from field 2, merging into obj when one is given. If
		/// grade is absent from the payload, a reused obj keeps its existing grade.
		/// </summary>
		private static Artifact Read(Artifact obj, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				if (fieldNumber != 1)
				{
					if (fieldNumber != 2)
					{
						if (obj == null)
						{
							Artifact created = new Artifact();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						reader.SkipField();
					}
					else
					{
						if (obj == null)
						{
							Artifact created = new Artifact();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						int value = reader.ReadInt32();
						obj.grade = value;
					}
				}
				else
				{
					if (obj == null)
					{
						Artifact created = new Artifact();
						ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					int value = reader.ReadInt32();
					obj.id = value;
				}
			}
			// Gives a non-null result even when the payload has no fields.
			if (obj == null)
			{
				Artifact created = new Artifact();
				ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			return obj;
		}

		/// <summary>
		/// Writes every entry of items as repeated field 1 and every entry of artifacts as repeated
		/// field 2, each entry as its own length-delimited sub-message produced by the KeyValuePair
		/// overload of Write. The nested Response follows at field 1000.
		/// </summary>
		private static void Write(UserInventory obj, ProtoWriter writer)
		{
			// Only the exact UserInventory type passes; a subclass instance throws through
			// ThrowUnexpectedSubtype.
			if (obj.GetType() != typeof(UserInventory))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(UserInventory), obj.GetType());
			}
			IDictionary<int, Item> items = obj.items;
			// A null dictionary and an empty one both write nothing for field 1, so the output
			// does not tell them apart.
			if (items != null)
			{
				// Entries appear on the wire in the dictionary's own enumeration order. The using
				// block disposes the enumerator even if a write throws.
				using (IEnumerator<KeyValuePair<int, Item>> enumerator = items.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<int, Item> current = enumerator.Current;
						// The field 1 header, key (1 << 3) | 2 = 10, is repeated for every entry,
						// because each key/value pair is framed as its own length-delimited entry.
						ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
						// StartSubItem receives null here, whereas the Response sub-item below
						// passes its instance.
						SubItemToken token = ProtoWriter.StartSubItem(null, writer);
						Log_ProtoBuf_DataSerializer.Write(current, writer);
						ProtoWriter.EndSubItem(token, writer);
					}
				}
			}
			IDictionary<int, Artifact> artifacts = obj.artifacts;
			if (artifacts != null)
			{
				using (IEnumerator<KeyValuePair<int, Artifact>> enumerator2 = artifacts.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						KeyValuePair<int, Artifact> current2 = enumerator2.Current;
						// Artifacts use field 2, key (2 << 3) | 2 = 18, with the same per-entry
						// framing as items.
						ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
						SubItemToken token2 = ProtoWriter.StartSubItem(null, writer);
						Log_ProtoBuf_DataSerializer.Write(current2, writer);
						ProtoWriter.EndSubItem(token2, writer);
					}
				}
			}
			Response response = obj.response;
			// As in Write(UserPlayer), a null response ends the method without field 1000, so
			// response must stay the last field written.
			if (response == null)
			{
				return;
			}
			ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
			SubItemToken token3 = ProtoWriter.StartSubItem(response, writer);
			Log_ProtoBuf_DataSerializer.Write(response, writer);
			ProtoWriter.EndSubItem(token3, writer);
		}
	}
